/*
 * WinForms control for the conditional move-to-next-class order: a subject combo box, a
 * destination class type combo box, a deadline picker and an embedded council decision view. The
 * presenter reads and writes these only through the properties below. Each control change, and
 * each validity change of the nested council decision document, goes to Validate, which raises
 * FireValidate so the presenter re-checks the whole order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using VelneLin;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;

namespace GUI.Core.Views.Orders.Student.TrialMoveToNextClassOrder
{
    public partial class TrialMoveToNextClassOrderView
        : Documents.EditableDocumentView, ITrialMoveToNextClassOrderView
    {
        public TrialMoveToNextClassOrderView()
        {
            InitializeComponent();
            // The presenter is created after InitializeComponent, so the controls it loads data
            // into already exist.
            Presenter = new TrialMoveToNextClassOrderViewPresenter(this);
            // A change in the nested decision's validity re-runs this order's validation as well.
            councilDecisionView.Document.IsValidChanged += Validate;
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            // Reuses the student list display style defined by ArbitraryOrderViewPresenter.
            get { return ArbitraryOrderViewPresenter.StudentsListDisplayStyle; }
        }

        protected override void ReadOnlyChanged()
        {
            subjectComboBox.Enabled = !readOnly;
            classTypeComboBox.Enabled = !readOnly;
            deadLinePicker.Enabled = !readOnly;
            councilDecisionView.ReadOnly = readOnly;
        }

        /// <summary>
        /// DataSource is set first, then the member names replace the designer's placeholder names
        /// with the Text and Key properties of ClassTypeEx.
        /// </summary>
        public IList<ClassTypeEx> ClassTypes
        {
            set
            {
                classTypeComboBox.DataSource = value;
                classTypeComboBox.DisplayMember = "Text";
                classTypeComboBox.ValueMember = "Key";
            }
        }

        public ClassTypeEx NewClassType
        {
            get
            {
                // Casting a null SelectedItem gives null when nothing is chosen.
                return (ClassTypeEx)classTypeComboBox.SelectedItem;
            }
            set
            {
                classTypeComboBox.SelectedItem = value;
            }
        }

        public DateTime? DeadLine
        {
            get
            {
                return deadLinePicker.Value;
            }
            set
            {
                deadLinePicker.Value = value;
            }
        }

        public DtoCouncilDecision Decision
        {
            get
            {
                // Each read goes through the nested document's SaveDocument rather than a cached
                // value.
                return (DtoCouncilDecision)councilDecisionView.Document.SaveDocument();
            }
            set
            {
                councilDecisionView.Document.LoadDocument(value);
            }
        }

        public IList<Contracts.DTO.DtoSubject> Subjects
        {
            set
            {
                // Items show their Subject text and use Id as the value.
                subjectComboBox.DataSource = value;
                subjectComboBox.DisplayMember = "Subject";
                subjectComboBox.ValueMember = "Id";
            }
        }

        public Contracts.DTO.DtoSubject Subject
        {
            get
            {
                return (Contracts.DTO.DtoSubject)subjectComboBox.SelectedItem;
            }
            set
            {
                subjectComboBox.SelectedItem = value;
            }
        }

        /// <summary>
        /// Shared handler for every control's change event.
        /// </summary>
        private void Validate(object sender, EventArgs e)
        {
            this.FireValidate();
        }
    }
}
