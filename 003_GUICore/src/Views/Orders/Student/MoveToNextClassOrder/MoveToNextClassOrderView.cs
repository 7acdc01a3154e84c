/*
 * A WinForms editor for an order that moves students to the next class, pairing a council-decision
 * subeditor with a drop-down of target class types. The constructor ties validation messages to
 * the controls, creates the presenter, and routes both the combo box's selection change and the
 * nested document's validity change into FireValidate. Data moves through the interface
 * properties: Decision reads and writes the nested document, ClassTypes fills the list, and
 * ClassType reads or sets the selection.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using GUI.Core.Documents;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;
using VelneLin;

namespace GUI.Core.Views.Orders.Student.MoveToNextClassOrder
{
    public partial class MoveToNextClassOrderView : EditableDocumentView, IMoveToNextClassOrderView
    {
        public MoveToNextClassOrderView()
        {
            InitializeComponent();
            // Errors reported under the key "Decision" are shown on the council-decision
            // subeditor, and those under "NewClassType" on the combo box.
            errorProvider.BindControl("Decision", councilDecisionView);
            errorProvider.BindControl("NewClassType", classTypeComboBox);
            // The presenter is created after InitializeComponent, so the controls it writes to
            // already exist.
            Presenter = new MoveToNextClassOrderViewPresenter(this);
            // Edits in the nested decision document re-run this view's validation, so the
            // decision's validity counts toward the whole order.
            councilDecisionView.Document.IsValidChanged += Validate;
        }

        private void Validate(object sender, EventArgs e)
        {
            FireValidate();
        }

        #region IMoveToNextClassOrderView Members

        public DtoCouncilDecision Decision
        {
            // Each read saves the nested document, and the cast assumes it yields a
            // DtoCouncilDecision.
            get { return (DtoCouncilDecision) councilDecisionView.Document.SaveDocument(); }
            set { councilDecisionView.Document.LoadDocument(value); }
        }

        public IList<ClassTypeEx> ClassTypes
        {
            set
            {
                // The member names replace the designer's placeholder names, so items display Text
                // and are keyed by Key.
                classTypeComboBox.DataSource = value;
                classTypeComboBox.DisplayMember = "Text";
                classTypeComboBox.ValueMember = "Key";
            }
        }

        public ClassTypeEx ClassType
        {
            get { return (ClassTypeEx) classTypeComboBox.SelectedItem; }
            set { classTypeComboBox.SelectedItem = value; }
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            // Reuses the static style from ArbitraryOrderViewPresenter instead of keeping its own
            // setting.
            get { return ArbitraryOrderViewPresenter.StudentsListDisplayStyle; }
        }

        #endregion

        #region EditableDocumentView overrides

        protected override void ReadOnlyChanged()
        {
            // Read-only mode is passed on to the subeditor, while the combo box is simply
            // disabled.
            councilDecisionView.ReadOnly = readOnly;
            classTypeComboBox.Enabled = !readOnly;
        }

        #endregion
    }
}
