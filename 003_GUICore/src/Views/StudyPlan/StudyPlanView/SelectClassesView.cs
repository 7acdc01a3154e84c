/*
 * Shows school classes as a checkbox grid with one "Класс" column, and passes the unticked classes
 * back to the presenter.
 */
using System.Collections.Generic;
using Contracts.DTO;
using GUI.Core.Documents;
using VelneLin;
using VelneLin.Generic;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    public partial class SelectClassesView : EditableDocumentView, ISelectClassesView
    {
        private readonly ClassDisplayStyle style;

        public SelectClassesView()
        {
            InitializeComponent();

            // The style is built before the presenter, and it must exist before Classes is
            // assigned.
            style = new ClassDisplayStyle(new[]{
                    "Title:Caption=Класс"});

            Presenter = new SelectClassesViewPresenter(this);
        }

        public IList<DtoSchoolClass> Classes
        {
            set
            {
                // Each assignment replaces the whole data source with the new list.
                gridView.DataSource = new BODataSource<DtoSchoolClass>(value, style);
            }
        }

        public IList<DtoSchoolClass> SelectedClasses
        {
            get
            {
                // This returns the unchecked rows, not the checked ones.
                return gridView.GetUncheckedObjects<DtoSchoolClass>();
            }
        }
    }
}
