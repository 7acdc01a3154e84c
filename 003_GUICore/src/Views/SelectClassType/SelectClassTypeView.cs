/*
 * Lets a user pick a grade level and applies it to every item of an IHasId list through
 * IStudentService.ChangeClassType. LoadDocument supplies the list; the presenter then pulls the
 * ClassType dictionary from the injected IDictionaryService, fills the view's combo box and
 * preselects ClassType._1. Saving calls ChangeClassType with the chosen value and shows a message
 * naming it. The combo box's SelectedValueChanged feeds FireValidate, and DoValidation rejects an
 * empty selection. The injected services must be set before loading or saving.
 */
using System;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;
using System.Collections.Generic;
using Contracts.DTO;
using System.Windows.Forms;

namespace GUI.Core.Views.SelectClassType
{
    public class SelectClassTypeViewPresenter : EditableDocument
    {
        private readonly ISelectClassTypeView view;

        public SelectClassTypeViewPresenter(ISelectClassTypeView view)
            : base(view)
        {
            this.view = view;
        }

        #region реализация EditableDocument

        public override string Title
        {
            get { return "Выбор параллели"; }
        }

        private IList<IHasId> ids;
        private EnumDict<ClassType, ClassTypeEx> types;

        protected override void ReallyLoadDocument(object obj)
        {
            // Null input fails this assertion; a non-null object that is not an IList<IHasId>
            // fails the cast below with InvalidCastException.
            Contracts.Utils.KAssert.IsNotNull(obj);
            this.ids = (IList<IHasId>)obj;
            this.types = this.DictionaryService.GetEnum<ClassType, ClassTypeEx>();

            // Filling the combo box raises SelectedValueChanged and so triggers validation. The
            // flag makes DoValidation pass until the default grade level _1 is selected.
            this.isSettingData = true;
            view.ClassTypes = this.types;
            view.ClassType = ClassType._1;
            this.isSettingData = false;
        }

        /// <summary>
        /// Returns null: the work is the ChangeClassType call and the message. The message text is
        /// the dictionary entry for the chosen key, for example the entry for ClassType._1 right
        /// after a load. If nothing is selected, ClassType.Value throws InvalidOperationException.
        /// </summary>
        public override object ReallySaveDocument()
        {
            Validate(true);
            StudentService.ChangeClassType(this.ids, view.ClassType.Value);
            view.ShowMessage(string.Format("Установлен {0}.", this.types[view.ClassType.Value].Text));
            return null;
        }

        #endregion

        #region DI

        public IDictionaryService DictionaryService { private get; set; }
        public IStudentService StudentService { private get; set; }
        public IValidator ClassTypeChangeValidator { private get; set; }

        #endregion

        /// <summary>
        /// Set only inside ReallyLoadDocument while the combo box is being filled.
        /// </summary>
        private bool isSettingData = false;

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (isSettingData)
            {
                return true;
            }

            if (false == view.ClassType.HasValue)
            {
                // The key matches the one the view binds to its combo box, so the EmptyField error
                // shows at that control.
                errors.AddError("ClassType", new ErrorMessage("EmptyField"));
            }

            return errors.IsEmpty;
        }
    }

    public class SelectClassTypeView : EditableDocumentView, ISelectClassTypeView
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private VelneLin.NullableControls.Windows.NullableComboBox classTypeComboBox;

        public SelectClassTypeView()
        {
            InitializeComponent();
            errorProvider.BindControl("ClassType", classTypeComboBox);
            this.Presenter = new SelectClassTypeViewPresenter(this);
        }

        #region ISelectClassTypeView Members

        public IList<ClassTypeEx> ClassTypes
        {
            set
            {
                // DisplayMember and ValueMember are set after DataSource and replace the
                // designer's values, so items show their Text and SelectedValue yields their Key.
                classTypeComboBox.DataSource = value;
                classTypeComboBox.DisplayMember = "Text";
                classTypeComboBox.ValueMember = "Key";
            }
        }

        public ClassType? ClassType
        {
            // A null SelectedValue, shown as the NullText, casts to a null ClassType?.
            get { return (ClassType?)classTypeComboBox.SelectedValue; }
            set
            {
                classTypeComboBox.SelectedValue = value;
            }
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(message, "КИАСУО", MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        #endregion

        private void Validate(object sender, EventArgs e)
        {
            FireValidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The combo box is a nullable drop-down list: the user can choose only a listed entry or
        /// none.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.classTypeComboBox = new VelneLin.NullableControls.Windows.NullableComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Выберите параллель";
            // 
            // classTypeComboBox
            // 
            this.classTypeComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.classTypeComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.classTypeComboBox.AutoDropDownWidth = true;
            this.classTypeComboBox.DisplayMember = "DisplayMember";
            this.classTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.classTypeComboBox.IsNullable = true;
            this.classTypeComboBox.Location = new System.Drawing.Point(122, 16);
            this.classTypeComboBox.Margin = new Padding(3, 3, 12, 3);
            this.classTypeComboBox.Name = "classTypeComboBox";
            this.classTypeComboBox.NullText = "не задан";
            this.classTypeComboBox.ReadOnly = false;
            this.classTypeComboBox.Size = new System.Drawing.Size(160, 21);
            this.classTypeComboBox.TabIndex = 10;
            this.classTypeComboBox.ValueMember = "ValueMember";
            this.classTypeComboBox.SelectedValueChanged += new EventHandler(this.Validate);
            // 
            // SelectClassTypeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.classTypeComboBox);
            this.Controls.Add(this.label1);
            this.Name = "SelectClassTypeView";
            this.Size = new System.Drawing.Size(302, 54);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
