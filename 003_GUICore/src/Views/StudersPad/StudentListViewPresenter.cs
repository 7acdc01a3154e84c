/*
 * Shows a filtered list of students of one category in a grid. Loading calls the supplied delegate
 * once, takes the title from StudentTypeDescription and the column layout from the student type,
 * and keeps the full item list. RefreshByButtons then filters that list by the two toggle commands
 * and hands the result to the base grid presenter. Toggling either command refilters the kept list
 * without fetching again. Both commands must be injected before loading, because filtering reads
 * their Pressed state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GUI.Core.Documents;
using Contracts.DTO.StudersPad;
using Spring.WinForms.Events;
using GUI.Core.Commands;


namespace GUI.Core.Views.StudersPad
{
    public class StudentListViewPresenter : BaseGridViewPresenter<DtoStudentBaseGridItem>
    {

        InClassCommand inClassCommand;
        /// <summary>
        /// Класс комманды показать учеников в классах
        /// </summary>
        public InClassCommand InClassCommand
        {
            set
            {
                inClassCommand = value;
                // Pressing or releasing this command refilters the stored list.
                inClassCommand.PressedChanged += OnAnyButtonPressed;
            }
        }

        NoClassCommand noClassCommand;
        /// <summary>
        /// Класс комманды показать учеников без классов
        /// </summary>
        public NoClassCommand NoClassCommand
        {
            set
            {
                noClassCommand = value;
                noClassCommand.PressedChanged += OnAnyButtonPressed;
            }
        }

        private readonly StudentTypeDescription description = new StudentTypeDescription();
        private Func<StudentList> studentsGetter;
        IList<DtoStudentBaseGridItem> loadedList;

        /// <summary>
        /// Конструктор
        /// </summary>
        public StudentListViewPresenter()
        {
            // This runs before any view exists, which is why SetStyle checks view for null;
            // loading sets the style again for the actual student type.
            SetStyle(StudentType.InOu);
        }

        protected override void ReallyLoadDocument(Object obj)
        {
            this.studentsGetter = (Func<StudentList>)obj;
            // The delegate is stored, but only this call fetches data; toggles reuse loadedList.
            StudentList list = studentsGetter();
            title = this.description.GetDescription(list.StudentType);
            SetStyle(list.StudentType);
            loadedList = list.ItemList;
            RefreshByButtons();
            view.ToolbarVisible = false;
        }

        void OnAnyButtonPressed(object sender, EventArgs e)
        {
            RefreshByButtons();
        }

        private void RefreshByButtons()
        {
            List<DtoStudentBaseGridItem> list = new List<DtoStudentBaseGridItem>();
            foreach (DtoStudentBaseGridItem item in loadedList)
            {
                // Non-grey items appear when inClassCommand is pressed and grey ones when
                // noClassCommand is pressed. With both pressed every item appears; with neither
                // the grid is empty.
                if (!item.IsGrey && inClassCommand.Pressed)
                    list.Add(item);

                if (item.IsGrey && noClassCommand.Pressed)
                    list.Add(item);
            }
            // Hands the filtered list to the base presenter, which fills the grid.
            base.ReallyLoadDocument(list);
        }

        private void SetStyle(StudentType type)
        {
            string classCaption;
            // The two graduate types show a year-of-finishing caption in the ClassOrYear column;
            // every other type shows a class caption.
            if (type == StudentType.Graduate9 || type == StudentType.Graduate11)
                classCaption = "Год окончания";
            else
                classCaption = "Класс";

            // Each of the four column specs names StudentColorer by its assembly-qualified type
            // name, so every column is coloured by the same row rules.
            Style = new VelneLin.ClassDisplayStyle(new string[]{"Fio.Family:Caption=Фамилия;r=true;" +
                "color=GUI.Core.Views.StudersPad.StudentColorer, GUI.Core",

                "Fio.Name:Caption=Имя;r=true;" +
                "color=GUI.Core.Views.StudersPad.StudentColorer, GUI.Core",

                "Fio.Surname:Caption=Отчество;r=true;" +
                "color=GUI.Core.Views.StudersPad.StudentColorer, GUI.Core",

                string.Format("ClassOrYear:Caption={0};r=true;" +
                "color=GUI.Core.Views.StudersPad.StudentColorer, GUI.Core", classCaption)});
            if (view != null)
            {
                view.Style = Style;
            }
        }

        protected override void ViewDoubleClickReactionNeeded(object sender, EventArgs<DtoStudentBaseGridItem> e)
        {
            // Double-clicking a row opens the card for that student's Id through ViewService.
            ViewService.ShowLKarta(e.Data.Id);
        }
    }
}
