using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.SchoolClass;
using Spring.Validation;
using Spring.WinForms.Events;

namespace GUI.Core.Views.SchoolClass.MoveStructure
{
    /// <summary>
    /// The class structure of the next study year: its parallels on the left, each with the
    /// letters of its classes, and the classes of the chosen parallel in the grid.
    /// </summary>
    public class MoveSchoolClassStructureView : BaseGridView<DtoNewSchoolClass, MoveSchoolClassStructureViewPresenter>, IMoveSchoolClassStructureView
    {
        private readonly ListBox parallels = new ListBox { Dock = DockStyle.Left, Width = 200, DisplayMember = "Text" };

        public MoveSchoolClassStructureView()
        {
            Controls.Add(parallels);
            parallels.SelectedIndexChanged += delegate
                {
                    var item = parallels.SelectedItem as ParallelItem;
                    if (item != null && SelectedParallelChanged != null)
                        SelectedParallelChanged(this, new EventArgs<DtoSchoolClassParallel>(item.Parallel));
                };
            errorProvider.BindControl("Parallels", parallels);
        }

        /// <summary>
        /// The command shows the view without an object to load, so it loads itself when shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Document.LoadDocument(null);
        }

        /// <summary>
        /// A parallel as the list shows it: its name and its classes' letters.
        /// </summary>
        private class ParallelItem
        {
            public DtoSchoolClassParallel Parallel;

            public string Text
            {
                get { return string.Format("{0}: {1}", Parallel.ClassType.Text, Parallel.Letters); }
            }
        }

        public IList<DtoSchoolClassParallel> SchoolClassStructure
        {
            set
            {
                parallels.DataSource = value == null ? null : value.Select(p => new ParallelItem { Parallel = p }).ToList();
            }
        }

        public event EventHandler<EventArgs<DtoSchoolClassParallel>> SelectedParallelChanged;

        public IList<DtoNewSchoolClass> SchoolClasses
        {
            set { DataList = value; }
        }

        /// <summary>
        /// Shows the parallel's errors beside the list of parallels and on the rows of its shown
        /// classes whose letter repeats, and redraws the letters.
        /// </summary>
        public void SetGridErrors(DtoSchoolClassParallel dto, ValidationErrors errors)
        {
            parallels.DisplayMember = string.Empty;
            parallels.DisplayMember = "Text";
            var messages = new List<string>();
            foreach (string provider in errors.Providers)
                foreach (string message in errors.GetResolvedErrors(provider, MessageSource))
                    messages.Add(dto.ClassType.Text + ": " + message);
            errorProvider.SetError(parallels, string.Join("\n", messages.ToArray()));
            if (DataList == null) return;
            var sameLetters = dto.GetSameLetters().ToList();
            foreach (var schoolClass in dto.SchoolClasses.Where(c => DataList.Contains(c)))
                SetGridErrors(dataGrid, schoolClass, sameLetters.Contains(schoolClass.Letter) ? errors : new ValidationErrors());
        }
    }
}
