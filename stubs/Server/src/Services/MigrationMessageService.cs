// Stand-in for the application server: MigrationMessageService.
using Contracts;
using Contracts.DTO.MigrationMessages.Xml;
using Contracts.DTO.StudentCard;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;
using System.Linq;
using Contracts.Exceptions;

namespace Server.Services
{
    public class MigrationMessageService : ServiceBase, IMigrationMessageService
    {
        public IList<DtoMigrationMessageLight> GetAll(long appServId)
        {
            return Data.MigrationMessages.Where(m => m.Key == appServId)
                .Select(m => new DtoMigrationMessageLight {Id = m.Value.Id, Read = m.Value.Read, Title = m.Value.Title, Type = m.Value.Type})
                .ToList();
        }

        public DtoMigrationMessage Get(long id)
        {
            return Data.MigrationMessages.Single(m => m.Value.Id == id).Value;
        }

        public void AcceptMessage(long id)
        {
            var message = Get(id);
            if (message.Read)
                throw new MigrationMessageAlreadyAcceptedException("Сообщение уже принято");
            message.Read = true;
        }

        public IList<XmlTestMark> AcceptTestMarksMessage(long id) { throw new NotSupportedException(); }

        /// <summary>
        /// The pupil's card is not kept here: accepting marks the message read.
        /// </summary>
        public void AcceptStudentInformationMessage(long id, DtoDeviation dtoDeviation)
        {
            AcceptMessage(id);
        }

        public void CreateMigrationMessage(long forAppServId, object message) { throw new NotSupportedException(); }
    }
}
