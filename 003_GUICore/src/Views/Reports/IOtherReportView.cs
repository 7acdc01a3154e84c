/*
 * Document view for a configurable report form. The presenter fills lookup lists, shows or hides
 * option panels through the write-only Visible flags, and reads the chosen values when
 * GeneratePressed fires. ReportChanged and TeacherSelected let the presenter react to choices
 * before generation. StudentsInClassCheckBoxesChanged reports changes to the student-in-class
 * option boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.DTO.Test;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.Reports
{
    public interface IOtherReportView : IDocumentView
    {
        IList<DtoOu> OuAllList { set; }

        IList<DtoOu> OuSelectedList { get; set; }

        IList<DtoWorker> Teachers { set; }

        IList<StandardMarkTypeEx> StandardMarkTypes { set; }

        IList<DtoSigner> Signers { set; }

        IList<DtoSchoolClass> Classes { set; }

        IList<KeyValuePair<string, ReportType>> ReportList { set; }

        IList<DtoTest> Tests { set; }

        ReportType? SelectedReport { get; }

        event Action GeneratePressed;

        /// <summary>
        /// This flag and the other Visible flags are write-only, so the presenter cannot read a
        /// panel's state back and must track it on its own side.
        /// </summary>
        bool EgeControlVisible { set; }

        bool EgeBySubjects { get; set; }

        bool PeriodControlVisible { set; }

        DateTime BeginDate { get; set; }

        DateTime EndDate { get; set; }

        bool DateControlVisible { set; }

        DateTime Date { get; set; }

        bool TeacherControlVisible { set; }

        /// <summary>
        /// This id and the other nullable ids (Signer, SelectedClass, SelectedTestId) can be null
        /// by type, so code that reads them must check for a value first.
        /// </summary>
        long? SelectedTeacher { get; }

        bool StudyPeriodControlVisible { set; }

        StandardMarkType? SelectedStandardMarkType { get; }

        bool GroupAndSignerControlVisible { set; }

        bool Group { get; set; }

        long? Signer { get; }

        bool OuListPanelVisible { set; }

        bool MovementControlVisible { set; }

        bool CorClass { get; set; }

        bool DayClass { get; set; }

        bool EvnClass { get; set; }

        bool ClassControlVisible { set; }

        long? SelectedClass { get; }

        bool StudentsInClassControlVisible { set; }

        long? SelectedTestId { get; }

        bool OtherTestControlVisible { set; }

        bool Female { get; set; }

        bool Male { get; set; }

        bool ByBirthDate { get; set; }

        /// <summary>
        /// Either bound may be null, so code reading them must handle an open end on either side.
        /// </summary>
        DateTime? FromBirthDate { get; set; }

        DateTime? ToBirthDate { get; set; }

        bool AddDocument { get; set; }

        bool AddLivingAddress { get; set; }

        bool AddParents { get; set; }

        bool AddHealth { get; set; }

        bool AddBirthDate { get; set; }

        event Action<EventArgs<bool>> StudentsInClassCheckBoxesChanged;

        event Action ReportChanged;
        event Action TeacherSelected;
        Bitmap GenerateButtonIcon { set; }
    }
}
