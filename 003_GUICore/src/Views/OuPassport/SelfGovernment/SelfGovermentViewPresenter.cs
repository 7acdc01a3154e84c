/*
 * Edits an organisation's self-government data held in a DtoOuControl. The data is a HasPopSovet
 * flag plus six control-form entries, each shown in its own advanced text box. ReallyLoadDocument
 * stores the DTO, loads the SelfGovernmentType captions and fills the boxes. Each Edit opens a
 * modal editor on one form, and each Remove clears that form. Both Edit and Remove feed
 * innerIsDirty, which view_OnDataChanged combines with the HasPopSovet comparison to set IsDirty.
 * A save copies HasPopSovet back and resets the inner flag, and the same DTO instance is returned.
 */
using System;
using System.Windows.Forms;
using Contracts;
using Contracts.DTO.OuPassport;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using Contracts.Services;
using GUI.Core.Services;
using GUI.Core.Controls;
namespace GUI.Core.Views.OuPassport.SelfGovernment
{
    public class SelfGovermentViewPresenter : EditableDocument
    {
        /// <summary>
        /// The DTO from the last load; its ControlForms are edited and cleared in place, and save
        /// returns the same instance.
        /// </summary>
        private DtoOuControl dtoOuControl;
        private readonly ISelfGovermentView view;
        private IViewService viewService;
        private IDictionaryService dictionaryService;
        /// <summary>
        /// Captions for each SelfGovernmentType, used as modal titles; filled only by
        /// ReallyLoadDocument, so editing needs a prior load.
        /// </summary>
        private EnumDict<SelfGovernmentType, SelfGovernmentTypeEx> selfGovForms;
        /// <summary>
        /// Records form edits and removals, which cannot be found by comparing the view with the
        /// DTO the way HasPopSovet can.
        /// </summary>
        private bool innerIsDirty;

        public override bool IsReadOnly
        {
            get
            {
                return base.IsReadOnly;
            }
            set
            {
                // Passed on to the view so the controls follow the document's read-only state.
                base.IsReadOnly = value;
                view.ReadOnly = value;
            }
        }

        private readonly string title = "Управление";

        public SelfGovermentViewPresenter(ISelfGovermentView view)
        {
            this.view = view;

            // All six boxes get the same setup: Edit and Remove enabled, plus one handler pair per
            // SelfGovernmentType.
            view.OnDataChanged += new EventHandler(view_OnDataChanged);

            view.ParentControlAdvancedTextBox.AllowEdit = true;
            view.ParentControlAdvancedTextBox.AllowRemove = true;
            view.ParentControlAdvancedTextBox.OnEdit += new System.EventHandler(ParentControlAdvancedTextBox_OnEdit);
            view.ParentControlAdvancedTextBox.OnRemove += new System.EventHandler(ParentControlAdvancedTextBox_OnRemove);
            view.PedControlAdvancedTextBox.AllowEdit = true;
            view.PedControlAdvancedTextBox.AllowRemove = true;
            view.PedControlAdvancedTextBox.OnEdit += new System.EventHandler(PedControlAdvancedTextBox_OnEdit);
            view.PedControlAdvancedTextBox.OnRemove += new System.EventHandler(PedControlAdvancedTextBox_OnRemove);
            view.SelfControlAdvancedTextBox.AllowEdit = true;
            view.SelfControlAdvancedTextBox.AllowRemove = true;
            view.SelfControlAdvancedTextBox.OnEdit += new System.EventHandler(SelfControlAdvancedTextBox_OnEdit);
            view.SelfControlAdvancedTextBox.OnRemove += new System.EventHandler(SelfControlAdvancedTextBox_OnRemove);
            view.ServControlAdvancedTextBox.AllowEdit = true;
            view.ServControlAdvancedTextBox.AllowRemove = true;
            view.ServControlAdvancedTextBox.OnEdit += new System.EventHandler(ServControlAdvancedTextBox_OnEdit);
            view.ServControlAdvancedTextBox.OnRemove += new System.EventHandler(ServControlAdvancedTextBox_OnRemove);
            view.StudentControlAdvancedTextBox.AllowEdit = true;
            view.StudentControlAdvancedTextBox.AllowRemove = true;
            view.StudentControlAdvancedTextBox.OnEdit += new System.EventHandler(StudentControlAdvancedTextBox_OnEdit);
            view.StudentControlAdvancedTextBox.OnRemove += new System.EventHandler(StudentControlAdvancedTextBox_OnRemove);
            view.WorkerControlAdvancedTextBox.AllowEdit = true;
            view.WorkerControlAdvancedTextBox.AllowRemove = true;
            view.WorkerControlAdvancedTextBox.OnEdit += new System.EventHandler(WorkerControlAdvancedTextBox_OnEdit);
            view.WorkerControlAdvancedTextBox.OnRemove += new System.EventHandler(WorkerControlAdvancedTextBox_OnRemove);
        }

        public IDictionaryService DictionaryService
        {
            set { dictionaryService = value; }
        }

        private void view_OnDataChanged(object sender, EventArgs e)
        {
            // Reads dtoOuControl, so it needs a loaded document. Example: if the loaded
            // HasPopSovet is false and the user ticks it, IsDirty becomes true; unticking makes it
            // false again unless a form was edited or removed.
            IsDirty = view.HasPopSovet != dtoOuControl.HasPopSovet || innerIsDirty;
        }

        private void WorkerControlAdvancedTextBox_OnEdit(object sender, EventArgs e)
        {
            EditOuControlForm(view.WorkerControlAdvancedTextBox, SelfGovernmentType.WorkerControl);
        }

        /// <summary>
        /// The Remove handlers below differ only in their box and SelfGovernmentType. Each empties
        /// the form collection in place, blanks the box and disables Remove since nothing is left,
        /// then marks the document dirty.
        /// </summary>
        private void WorkerControlAdvancedTextBox_OnRemove(object sender, EventArgs e)
        {
            dtoOuControl.ControlForms[SelfGovernmentType.WorkerControl].Clear();
            view.WorkerControlAdvancedTextBox.Text = string.Empty;
            view.WorkerControlAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }

        private void StudentControlAdvancedTextBox_OnEdit(object sender, System.EventArgs e)
        {
            EditOuControlForm(view.StudentControlAdvancedTextBox, SelfGovernmentType.StudentControl);
        }

        private void StudentControlAdvancedTextBox_OnRemove(object sender, EventArgs e)
        {
            dtoOuControl.ControlForms[SelfGovernmentType.StudentControl].Clear();
            view.StudentControlAdvancedTextBox.Text = string.Empty;
            view.StudentControlAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }

        private void ServControlAdvancedTextBox_OnEdit(object sender, EventArgs e)
        {
            EditOuControlForm(view.ServControlAdvancedTextBox, SelfGovernmentType.ServControl);
        }

        private void ServControlAdvancedTextBox_OnRemove(object sender, EventArgs e)
        {
            dtoOuControl.ControlForms[SelfGovernmentType.ServControl].Clear();
            view.ServControlAdvancedTextBox.Text = string.Empty;
            view.ServControlAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }


        private void SelfControlAdvancedTextBox_OnEdit(object sender, EventArgs e)
        {
            EditOuControlForm(view.SelfControlAdvancedTextBox, SelfGovernmentType.OuControl);
        }

        private void SelfControlAdvancedTextBox_OnRemove(object sender, EventArgs e)
        {
            dtoOuControl.ControlForms[SelfGovernmentType.OuControl].Clear();
            view.SelfControlAdvancedTextBox.Text = string.Empty;
            view.SelfControlAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }



        private void PedControlAdvancedTextBox_OnEdit(object sender, EventArgs e)
        {
            EditOuControlForm(view.PedControlAdvancedTextBox, SelfGovernmentType.PedControl);
        }

        private void PedControlAdvancedTextBox_OnRemove(object sender, EventArgs e)
        {
            dtoOuControl.ControlForms[SelfGovernmentType.PedControl].Clear();
            view.PedControlAdvancedTextBox.Text = string.Empty;
            view.PedControlAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }

        private void ParentControlAdvancedTextBox_OnEdit(object sender, EventArgs e)
        {
            EditOuControlForm(view.ParentControlAdvancedTextBox, SelfGovernmentType.ParentControl);
        }

        private void ParentControlAdvancedTextBox_OnRemove(object sender, EventArgs e)
        {
            dtoOuControl.ControlForms[SelfGovernmentType.ParentControl].Clear();
            view.ParentControlAdvancedTextBox.Text = string.Empty;
            view.ParentControlAdvancedTextBox.AllowRemove = false;
            SetInnerIsDirty(true);
        }

        /// <summary>
        /// Opens the named modal on this type's form object, with the dictionary caption as its
        /// title. Only an OK result marks the document dirty, but the box text is always refreshed
        /// from the form afterwards. Remove stays enabled only while the form is not IsEmpty.
        /// </summary>
        private void EditOuControlForm(IAdvancedTextBox advancedTextBox, SelfGovernmentType selfGovernmentType)
        {
            if (viewService.ShowModal(
                "EditOuControlFormView",
                dtoOuControl.ControlForms[selfGovernmentType],
                selfGovForms[selfGovernmentType].Text) == DialogResult.OK) SetInnerIsDirty(true);

            SetAdvTextBoxTextFromObject(advancedTextBox, dtoOuControl.ControlForms[selfGovernmentType]);
            advancedTextBox.AllowEdit = true;
            advancedTextBox.AllowRemove = !dtoOuControl.ControlForms[selfGovernmentType].IsEmpty;
        }

        /// <summary>
        /// Recomputes IsDirty at once through the same handler the view uses, so both dirty sources
        /// are combined in one place.
        /// </summary>
        private void SetInnerIsDirty(bool isDirty)
        {
            innerIsDirty = isDirty;
            view_OnDataChanged(this, EventArgs.Empty);
        }

        public IViewService ViewService
        {
            set { this.viewService = value; }
        }

        public override object ReallySaveDocument()
        {
            // Validation runs before any view data is copied into the DTO.
            Validate(true);

            CollectInfo(dtoOuControl);

            // Must follow CollectInfo. Once HasPopSovet is copied, the view and DTO values match,
            // so clearing the inner flag leaves IsDirty false. In the reverse order, a changed
            // HasPopSovet would keep IsDirty true after saving.
            SetInnerIsDirty(false);
            return dtoOuControl;
        }

        private void CollectInfo(DtoOuControl ouControl)
        {
            // HasPopSovet is the only value copied here, because form edits already act directly
            // on dtoOuControl.ControlForms.
            ouControl.HasPopSovet = view.HasPopSovet;
        }

        public override string Title
        {
            get { return title;}
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // A direct cast, so a non-DtoOuControl argument throws. The field is set before the
            // view is touched, so a change event raised by the next line has a DTO to compare
            // against.
            dtoOuControl = (DtoOuControl)obj;

            view.HasPopSovet = dtoOuControl.HasPopSovet;

            // Must be loaded before any Edit, since EditOuControlForm reads captions from it.
            selfGovForms = dictionaryService.GetEnum<SelfGovernmentType, SelfGovernmentTypeEx>();

            SetAdvTextBoxTextFromObject(view.SelfControlAdvancedTextBox, dtoOuControl.ControlForms[SelfGovernmentType.OuControl]);
            SetAdvTextBoxTextFromObject(view.PedControlAdvancedTextBox, dtoOuControl.ControlForms[SelfGovernmentType.PedControl]);
            SetAdvTextBoxTextFromObject(view.StudentControlAdvancedTextBox, dtoOuControl.ControlForms[SelfGovernmentType.StudentControl]);
            SetAdvTextBoxTextFromObject(view.ParentControlAdvancedTextBox, dtoOuControl.ControlForms[SelfGovernmentType.ParentControl]);
            SetAdvTextBoxTextFromObject(view.ServControlAdvancedTextBox, dtoOuControl.ControlForms[SelfGovernmentType.ServControl]);
            SetAdvTextBoxTextFromObject(view.WorkerControlAdvancedTextBox, dtoOuControl.ControlForms[SelfGovernmentType.WorkerControl]);
        }

    }
}
