/*
 * Shows a class's students in a grid, filtered by two toggle commands: items that are not grey are
 * shown while InClassCommand is pressed, and grey items while NoClassCommand is pressed. The first
 * load stores the full list and filters it. Each toggle then re-filters that stored list and
 * reloads with the result. Both commands must be injected before the first load, because that load
 * reads their Pressed state. Asking to show a student opens that student's card through the view
 * service.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.StudersPad;
using GUI.Core.Commands;
using GUI.Core.Documents;
using GUI.Core.Services;

namespace GUI.Core.Views.SchoolClass
{
    using Contracts;

    public class SchoolClassStudentListViewPresenter: Document
    {

        private readonly string title = "Ученики";
        private readonly ISchoolClassStudentListView view;
        private IViewService viewService;
        private InClassCommand inClassCommand;
        private NoClassCommand noClassCommand;
        /// <summary>
        /// True until the first load; only that load stores loadedList and applies the filter.
        /// </summary>
        private bool isSet=true;
        private Func<StudentList> studentsGetter;
        private IList<DtoStudentBaseGridItem> loadedList;

        /// <summary>
        /// Injection subscribes the refresh handler, so any toggle change re-filters immediately.
        /// </summary>
        public InClassCommand InClassCommand
        {
            set
            {
                inClassCommand = value;
                inClassCommand.PressedChanged += OnAnyButtonPressed;
            }
        }

        private void OnAnyButtonPressed(object sender, EventArgs e)
        {
            RefreshByButtons();
        }

        public NoClassCommand NoClassCommand
        {
            set
            {
                noClassCommand = value;
                noClassCommand.PressedChanged += OnAnyButtonPressed;
            }
        }

        public IViewService ViewService
        {
            set { viewService = value; }
        }

        public SchoolClassStudentListViewPresenter(ISchoolClassStudentListView view)
        {
            this.view = view;

            view.ShowStudent += ShowStudent;
        }

        private void ShowStudent(object sender, Spring.WinForms.Events.EventArgs<DtoStudentBaseGridItem> e)
        {
            viewService.ShowLKarta(e.Data.Id);
        }

        public override string Title
        {
            get { return title; }
        }

        /// <summary>
        /// The argument is a getter, and the stored studentsGetter is replaced on every call,
        /// including refreshes.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
            studentsGetter = (Func<StudentList>)obj;
            var studentList = studentsGetter();
            if (isSet)
            {
                loadedList = studentList.ItemList;
                isSet = false;
                // The two tests exclude each other on IsGrey, so no item is added twice. For
                // example, with A not grey and B grey, only InClass pressed gives [A], both
                // pressed give [A, B], and neither gives an empty list.
                IList<DtoStudentBaseGridItem> toShow = new List<DtoStudentBaseGridItem>();
                foreach (var item in loadedList)
                {
                    if (!item.IsGrey && inClassCommand.Pressed)
                    {
                        toShow.Add(item);
                    }
                    if (item.IsGrey && noClassCommand.Pressed)
                    {
                        toShow.Add(item);
                    }
                }
                view.StudentList = toShow;
            }
            else
            {
                // After the first load, the list from the getter is shown unfiltered; refreshes
                // rely on this because they pass a list that is already filtered.
                view.StudentList = studentList.ItemList;
            }
        }

        private void RefreshByButtons()
        {
            IList<DtoStudentBaseGridItem> toShow = new List<DtoStudentBaseGridItem>();
            // Filters loadedList, which was captured on the first load, not the rows currently
            // shown, so switching a toggle back on brings hidden students back.
            foreach (var item in loadedList)
            {
                if (!item.IsGrey && inClassCommand.Pressed)
                {
                    toShow.Add(item);
                }
                if (item.IsGrey && noClassCommand.Pressed)
                {
                    toShow.Add(item);
                }
            }
            ReallyLoadDocument(new Func<StudentList>(() => new StudentList(toShow, StudentType.NotChecked)));
        }
    }
}
