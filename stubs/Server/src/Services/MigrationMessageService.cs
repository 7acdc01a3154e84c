// Stand-in for the application server: MigrationMessageService.
using Contracts;
using Contracts.DTO.MigrationMessages.Xml;
using Contracts.DTO.StudentCard;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class MigrationMessageService : ServiceBase, IMigrationMessageService
    {
        // Members nothing calls yet.
        public IList<DtoMigrationMessageLight> GetAll(long appServId) { throw new NotSupportedException(); }
        public DtoMigrationMessage Get(long id) { throw new NotSupportedException(); }
        public void AcceptMessage(long id) { throw new NotSupportedException(); }
        public IList<XmlTestMark> AcceptTestMarksMessage(long id) { throw new NotSupportedException(); }
        public void AcceptStudentInformationMessage(long id, DtoDeviation dtoDeviation) { throw new NotSupportedException(); }
        public void CreateMigrationMessage(long forAppServId, object message) { throw new NotSupportedException(); }
    }
}
