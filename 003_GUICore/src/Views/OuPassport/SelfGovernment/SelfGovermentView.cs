/*
 * Shows an educational institution's self-government forms for six groups, each in an
 * AdvancedTextBox, plus a board-of-trustees check box. The text boxes are handed to
 * SelfGovermentViewPresenter through ISelfGovermentView, while the check box state is a plain bool
 * property. The presenter is created in the constructor. Read-only mode disables every input, and
 * OnDataChanged reports only check box changes.
 */
using System;
using GUI.Core.Controls;
using GUI.Core.Documents;
 

namespace GUI.Core.Views.OuPassport.SelfGovernment
{
    public partial class SelfGovermentView : EditableDocumentView, ISelfGovermentView
    {
        #region implemented interface ISelfGovermentView

        /// <summary>
        /// Setting a different value also raises CheckedChanged, and so OnDataChanged, just as a
        /// user click does.
        /// </summary>
        public bool HasPopSovet
        {
            get { return popSovetCheckBox.Checked; }
            set { popSovetCheckBox.Checked = value; }
        }


        /// <summary>
        /// Each getter returns the designer control itself behind IAdvancedTextBox, so changes made
        /// through it show on screen.
        /// </summary>
        public IAdvancedTextBox SelfControlAdvancedTextBox
        {
            get { return selfControlAdvancedTextBox; }
        }

        public IAdvancedTextBox PedControlAdvancedTextBox
        {
            get { return pedControlAdvancedTextBox; }
        }

        public IAdvancedTextBox StudentControlAdvancedTextBox
        {
            get { return studentControlAdvancedTextBox; }
        }

        public IAdvancedTextBox ParentControlAdvancedTextBox
        {
            get { return parentControlAdvancedTextBox; }
        }

        public IAdvancedTextBox ServControlAdvancedTextBox
        {
            get { return servControlAdvancedTextBox; }
        }

        public IAdvancedTextBox WorkerControlAdvancedTextBox
        {
            get { return workerControlAdvancedTextBox; }
        }

        #endregion

        public SelfGovermentView()
        {
            InitializeComponent();
            Presenter = new SelfGovermentViewPresenter(this);
        }

        /// <summary>
        /// readOnly comes from the base class; each input is disabled while it is true and enabled
        /// otherwise.
        /// </summary>
        protected override void ReadOnlyChanged()
        {
            this.selfControlAdvancedTextBox.Enabled = !readOnly;
            this.pedControlAdvancedTextBox.Enabled = !readOnly;
            this.studentControlAdvancedTextBox.Enabled = !readOnly;
            this.parentControlAdvancedTextBox.Enabled = !readOnly;
            this.servControlAdvancedTextBox.Enabled = !readOnly;       
            this.workerControlAdvancedTextBox.Enabled = !readOnly;

            this.popSovetCheckBox.Enabled = !readOnly;
        }

        #region Events

        /// <summary>
        /// Raised only from the check box handler; text edits in the six boxes do not raise it
        /// here.
        /// </summary>
        public event EventHandler OnDataChanged;

        /// <summary>
        /// Метод, обрабатывающий событие выбора имеетПопечительский совет.
        /// </summary>
        private void popSovetCheckBox_CheckedChanged(object sender, EventArgs e)
        {                        
            // With no subscribers the delegate is null, and invoking it would throw, so the call
            // is skipped.
            if(OnDataChanged!=null)
            {
                OnDataChanged(this,EventArgs.Empty);
            }            
        }

        #endregion
    }
}
