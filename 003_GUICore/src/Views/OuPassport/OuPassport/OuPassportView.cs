/*
 * Builds the OU passport screen from seven section views, each on its own tab in a fixed order. It
 * also holds an OU document form for a filial, which gets a tab only when asked for. Each property
 * below hands the presenter a section's editable document by array index, so a tab and its
 * property must use the same index. The presenter is created last, because its constructor
 * subscribes to every section through these properties. Saving passes OnSaving to each section,
 * including the filial form.
 */
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.OuPassport;
using GUI.Core.Documents;
using GUI.Core.Views.OuPassport.AdditionalInfo;
using GUI.Core.Views.OuPassport.Codes;
using GUI.Core.Views.OuPassport.Organization;
using GUI.Core.Views.OuPassport.OuDocument;
using GUI.Core.Views.OuPassport.OuMain;
using GUI.Core.Views.OuPassport.OuProperty;
using GUI.Core.Views.OuPassport.SelfGovernment;

namespace GUI.Core.Views.OuPassport.OuPassport
{
    /// <summary>
    /// The OU passport: each of its sections on its own tab; the filial's document only for a
    /// filial.
    /// </summary>
    public class OuPassportView : EditableTabbedDocumentView, IOuPassportView
    {
        /// <summary>
        /// Indexes 0 to 6 follow the tab order set in the constructor and are read in the same
        /// order by the properties.
        /// </summary>
        private readonly EditableDocumentView[] parts;
        /// <summary>
        /// This form is created at once even though only a filial shows it, so FilialInfo always
        /// has a document the presenter can subscribe to.
        /// </summary>
        private readonly EditOuDocumentView filialInfo = new EditOuDocumentView();

        public OuPassportView()
        {
            parts = new EditableDocumentView[]
                    {
                        new OuMainView(), new BaseGridView<DtoCode, CodesViewPresenter>(),
                        new BaseGridView<DtoOrganizationInOu, OrganizationInOuViewPresenter>(),
                        new BaseGridView<DtoOuDocument, OuDocumentsViewPresenter>(), new OuPropertyView(),
                        new SelfGovermentView(), new AdditionalInfoView()
                    };
            AddTab("Общие сведения", parts[0]);
            AddTab("Коды", parts[1]);
            AddTab("Организации", parts[2]);
            AddTab("Документы", parts[3]);
            AddTab("Срок обучения", parts[4]);
            AddTab("Органы самоуправления", parts[5]);
            AddTab("Дополнительно", parts[6]);
            Presenter = new OuPassportViewPresenter(this);
        }

        public IEditableDocument MainView { get { return parts[0].Document; } }
        public IEditableDocument Codes { get { return parts[1].Document; } }
        public IEditableDocument Organizations { get { return parts[2].Document; } }
        public IEditableDocument Documents { get { return parts[3].Document; } }
        public IEditableDocument Property { get { return parts[4].Document; } }
        public IEditableDocument SelfGovernment { get { return parts[5].Document; } }
        public IEditableDocument AdditionalInfo { get { return parts[6].Document; } }
        public IEditableDocument FilialInfo { get { return filialInfo.Document; } }

        /// <summary>The filial's document is the last tab, added once it is to be shown.</summary>
        public bool FilialInfoVisible
        {
            set
            {
                // The Parent check keeps a second filial load from adding the tab again. Passing
                // false does nothing, so a tab once added stays on the screen.
                if (value && filialInfo.Parent == null)
                    AddTab("Документ филиала", filialInfo);
            }
        }

        public void ShowError(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public override void OnSaving()
        {
            foreach (var part in parts)
                part.OnSaving();
            // The filial form is told to save even when its tab was never added.
            filialInfo.OnSaving();
        }
    }
}
