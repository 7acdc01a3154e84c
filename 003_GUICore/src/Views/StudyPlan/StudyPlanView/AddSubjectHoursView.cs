/*
 * Small dialog for adding hours to a study plan, where only the subject area is chosen. On load
 * the presenter receives a DtoSubjectHours and fills the combo with the GroupSubject enum from
 * DictionaryService. On save it writes the chosen area back into that same object and returns it.
 * Each change of selection revalidates, and a missing area is reported under the GroupSubject key
 * bound to the combo.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudyPlan;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    /// <summary>
    /// New hours of a study plan: the subject area they are for.
    /// </summary>
    public class AddSubjectHoursView : EditableDocumentView, IAddSubjectHoursView
    {
        private readonly ComboBox groupSubjectComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 140, Top = 8, Width = 250, DisplayMember = "Text" };

        public AddSubjectHoursView()
        {
            Size = new System.Drawing.Size(420, 40);
            Controls.Add(new Label { Text = "Предметная область", Left = 8, Top = 11, AutoSize = true });
            Controls.Add(groupSubjectComboBox);
            errorProvider.BindControl("GroupSubject", groupSubjectComboBox);
            groupSubjectComboBox.SelectedIndexChanged += delegate { FireValidate(); };
            Presenter = new AddSubjectHoursViewPresenter(this);
        }

        public IList<GroupSubjectEx> GroupSubjects
        {
            set { groupSubjectComboBox.DataSource = value; }
        }

        public GroupSubject? GroupSubject
        {
            // Null while nothing is selected; validation checks exactly this value.
            get { return groupSubjectComboBox.SelectedItem == null ? (GroupSubject?) null : ((GroupSubjectEx) groupSubjectComboBox.SelectedItem).Key; }
            set { groupSubjectComboBox.SelectedIndex = -1; }
        }
    }

    /// <summary>
    /// Sets the chosen subject area on the hours it was given; an area must be chosen.
    /// </summary>
    public class AddSubjectHoursViewPresenter : EditableDocument
    {
        private readonly IAddSubjectHoursView view;
        /// <summary>
        /// The object passed to ReallyLoadDocument; saving changes and returns this same instance
        /// instead of creating a new one.
        /// </summary>
        private DtoSubjectHours subjectHours;

        public Contracts.Services.IDictionaryService DictionaryService { private get; set; }

        public AddSubjectHoursViewPresenter(IAddSubjectHoursView view) : base(view)
        {
            this.view = view;
        }

        public override string Title
        {
            get { return "Нагрузка"; }
        }

        /// <summary>
        /// Returns true when no error was added, which here means an area is selected.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            if (view.GroupSubject == null)
                errors.AddError("GroupSubject", new ErrorMessage("EmptyField"));
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            // Validation runs before the chosen area is copied into the DTO.
            Validate(true);
            subjectHours.GroupSubject = view.GroupSubject;
            return subjectHours;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            subjectHours = (DtoSubjectHours) obj;
            // The area list is fetched again from the dictionary service on each load.
            view.GroupSubjects = DictionaryService.GetEnum<GroupSubject, GroupSubjectEx>();
            view.GroupSubject = subjectHours.GroupSubject;
        }
    }
}
