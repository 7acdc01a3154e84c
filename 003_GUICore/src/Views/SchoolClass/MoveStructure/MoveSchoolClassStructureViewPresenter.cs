/*
 * Builds next year's class structure from this year's and saves it as a study plan. Load looks up
 * the next study year, fetches both years' structures and copies each class of this year into the
 * next parallel. Picking a parallel in the view sets selected, and adding, removing or editing
 * rows changes that parallel's SchoolClasses and reruns validation. Validation checks every
 * parallel for repeated letters and pushes each parallel's errors to the view. Save creates the
 * plan for the next year's Id from the whole structure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO;
using Contracts.DTO.SchoolClass;
using Contracts.Exceptions;
using Contracts.Services;
using Spring.Validation;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.SchoolClass.MoveStructure
{
    /// <summary>
    /// Moves the OU's class structure to the next study year: each class of this year goes one
    /// parallel up (the last parallel leaves), the letters of each parallel can be changed, added
    /// and removed, and saving creates the next year's classes. Two classes of a parallel cannot
    /// share a letter.
    /// </summary>
    public class MoveSchoolClassStructureViewPresenter : BaseGridViewPresenter<DtoNewSchoolClass>
    {
        /// <summary>
        /// Next year's parallels, in the same order as this year's; load indexes it by position and
        /// validation walks it.
        /// </summary>
        private IList<DtoSchoolClassParallel> structure;
        /// <summary>
        /// The parallel whose classes the grid shows. It is null until one is picked, and add and
        /// remove do nothing while it is.
        /// </summary>
        private DtoSchoolClassParallel selected;
        private DtoStudyYear nextYear;

        public ISchoolClassService SchoolClassService { private get; set; }
        public IStudyPlanService StudyPlanService { private get; set; }
        public IContextService ContextService { private get; set; }

        public MoveSchoolClassStructureViewPresenter()
        {
            title = "Перевод классов на новый год";
            Style = new ClassDisplayStyle("Number:caption=Параллель;r=true", "Letter:caption=Буква;r=false");
        }

        private IMoveSchoolClassStructureView moveView
        {
            // The view must implement IMoveSchoolClassStructureView; any other view makes this
            // cast throw.
            get { return (IMoveSchoolClassStructureView) view; }
        }

        public override IBaseGridView<DtoNewSchoolClass> View
        {
            set
            {
                base.View = value;
                moveView.SelectedParallelChanged += (sender, e) =>
                    {
                        selected = e.Data;
                        moveView.SchoolClasses = selected.SchoolClasses;
                    };
                view.NeedItemValidation += (sender, e) =>
                    {
                        IsDirty = true;
                        Validate(false);
                    };
            }
        }

        protected override void ViewAddRecordClick(object sender, EventArgs e)
        {
            if (selected == null) return;
            // The new class takes the chosen parallel's ClassType key and an empty letter for the
            // user to fill in. The list is then passed again so the grid shows the added row.
            var schoolClass = new DtoNewSchoolClass { ClassType = selected.ClassType.Key, Letter = string.Empty };
            selected.SchoolClasses.Add(schoolClass);
            moveView.SchoolClasses = selected.SchoolClasses;
            IsDirty = true;
            Validate(false);
        }

        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoNewSchoolClass>> e)
        {
            if (selected == null) return;
            foreach (var schoolClass in e.Data)
                selected.SchoolClasses.Remove(schoolClass);
            moveView.SchoolClasses = selected.SchoolClasses;
            IsDirty = true;
            Validate(false);
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            // Each parallel gets its own error set, even an empty one, so SetGridErrors also
            // clears marks left by an earlier pass. Merging the sets gives one result for the
            // whole structure. For example, two classes lettered B in one parallel add one
            // SameLetters error for B.
            foreach (var parallel in structure)
            {
                var parallelErrors = new ValidationErrors();
                foreach (var letter in parallel.GetSameLetters())
                    parallelErrors.AddError("Letter", new ErrorMessage("SameLetters", letter));
                moveView.SetGridErrors(parallel, parallelErrors);
                errors.MergeErrors(parallelErrors);
            }
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            StudyPlanService.CreateStudyPlan(nextYear.Id, structure);
            return structure;
        }

        /// <summary>
        /// The next study year must exist: it is created first with its own command.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
            nextYear = StudyPlanService.GetStudyYear(ContextService.StudyYear.Number + 1);
            if (nextYear == null)
                throw new IxmenexException("Учебный год " + (ContextService.StudyYear.Number + 1) + " не создан");
            var current = SchoolClassService.GetClassStructure(ContextService.StudyYear.Id);
            structure = SchoolClassService.GetClassStructure(nextYear.Id);
            // Parallel i of next year takes classes from parallel i-1 of this year, so parallel 0
            // gets none and this year's last parallel is never read. Letters already present are
            // skipped: if this year's parallel 1 has A and B and next year's parallel 2 already
            // has A, only B is added, with parallel 2's ClassType key. This year's structure needs
            // at least structure.Count - 1 parallels for the indexing.
            for (int i = 1; i < structure.Count; i++)
                foreach (var schoolClass in current[i - 1].SchoolClasses.Where(c => structure[i].SchoolClasses.All(n => n.Letter != c.Letter)))
                    structure[i].SchoolClasses.Add(new DtoNewSchoolClass { ClassType = structure[i].ClassType.Key, Letter = schoolClass.Letter });
            moveView.SchoolClassStructure = structure;
            selected = null;
            moveView.SchoolClasses = new List<DtoNewSchoolClass>();
            // The classes copied above came from load, not from the user, so the document starts
            // clean with no parallel chosen and an empty grid.
            IsDirty = false;
        }
    }
}
