// Stand-in for the application server: IntegrationService.
using Contracts;
using Contracts.DTO.ProverimCom;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class IntegrationService : ServiceBase, IIntegrationService
    {
        // Members nothing calls yet.
        public byte[] ExportForProverim(DateTime date) { throw new NotSupportedException(); }
        public ConflictingStudent CheckImportProverimComStudent(ConflictingStudent student, IList<long> excludeStudents) { throw new NotSupportedException(); }
        public IList<ConflictingStudent> CheckImportProverimComLesson(IList<ConflictingStudent> students) { throw new NotSupportedException(); }
        public string[] ExportStudents() { throw new NotSupportedException(); }
        public string[] ExportWorkers() { throw new NotSupportedException(); }
        public IList<ConflictingStudentMark> ImportMarksFromProverimCom(ConflictingStudent student) { throw new NotSupportedException(); }
        public bool ImportMarksFromProverimCom(ConflictingStudentMark studentMark) { throw new NotSupportedException(); }
    }
}
