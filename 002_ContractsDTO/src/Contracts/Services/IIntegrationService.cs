/*
 * Declares Proverim exchange: a dated byte export, string array exports of students and workers,
 * and import conflict checks. Mark import has a list form per student and a bool-returning form
 * per mark.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.ProverimCom;

namespace Contracts.Services
{
    public interface IIntegrationService
    {
        byte[] ExportForProverim(DateTime date);
        ConflictingStudent CheckImportProverimComStudent(ConflictingStudent student, IList<long> excludeStudents);
        IList<ConflictingStudent> CheckImportProverimComLesson(IList<ConflictingStudent> students);
        string[] ExportStudents();
        string[] ExportWorkers();
        IList<ConflictingStudentMark> ImportMarksFromProverimCom(ConflictingStudent student);
        bool ImportMarksFromProverimCom(ConflictingStudentMark studentMark);
    }
}
