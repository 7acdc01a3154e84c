/*
 * Declares migration messages per app server: a light list and one full message by id. On
 * acceptance, test-mark messages return their XmlTestMark list and student-information messages
 * take a DtoDeviation.
 */
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.MigrationMessages.Xml;
using Contracts.DTO.StudentCard;

namespace Contracts.Services
{
    public interface IMigrationMessageService
    {
        IList<DtoMigrationMessageLight> GetAll(long appServId);

        DtoMigrationMessage Get(long id);

        void AcceptMessage(long id);

        IList<XmlTestMark> AcceptTestMarksMessage(long id);

        void AcceptStudentInformationMessage(long id, DtoDeviation dtoDeviation);

        void CreateMigrationMessage(long forAppServId, object message);
    }
}
