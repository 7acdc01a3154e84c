// Stand-in for the application server: TestService.
using System.Linq;
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.MigrationMessages.Xml;
using Contracts.DTO.Test;
using Contracts.Services;
using System.Collections.Generic;
using System.Data;
using System;

namespace Server.Services
{
    public class TestService : ServiceBase, ITestService
    {
        // Members nothing calls yet.
        public IList<DtoTest> GetAll(long appServId) { throw new NotSupportedException(); }
        /// <summary>The data file holds no tests yet: the reports' test choice lists none.</summary>
        public IList<DtoTest> GetAllForReport(long appServId)
        {
            return new List<DtoTest>();
        }
        public long Save(DtoTest dtoTest) { throw new NotSupportedException(); }
        public void Delete(long testId) { throw new NotSupportedException(); }
        public DtoTest Get(long testId) { throw new NotSupportedException(); }
        public void SaveParticipants(DtoTestParticipants dtoTest) { throw new NotSupportedException(); }
        public IList<DtoTestParticipant> GetParticipants(TestParticipantsType type) { throw new NotSupportedException(); }
        public DtoTestParticipants GetTestParticipants(long testId, long subjectId) { throw new NotSupportedException(); }
        public DtoTestMarks GetTestMarks(long testId, long subjectId) { throw new NotSupportedException(); }
        public void SaveMarks(DtoTestMarks dtoTest) { throw new NotSupportedException(); }
        public bool CheckParticipants(long testId, long subjId) { throw new NotSupportedException(); }
        public IDictionary<XmlTestMark, string> ImportMarks(long testId, long subjectId, DataTable dataTable) { throw new NotSupportedException(); }
        public DtoEgeExportData MakeEgeData(DtoEgeExamDay[] days) { throw new NotSupportedException(); }
    }
}
