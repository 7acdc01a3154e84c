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

        /// <summary>
        /// Puts the marks on the pupils registered on the test by their document; returns the marks of
        /// those not registered.
        /// </summary>
        public IList<XmlTestMark> AcceptTestMarksMessage(long id)
        {
            var message = (Contracts.DTO.MigrationMessages.TestMarksMessage) Get(id).Message;
            AcceptMessage(id);
            var result = new List<XmlTestMark>();
            foreach (var mark in XmlClassInfo.GetData<XmlTestMarkInfo>(message.XmlMarks).Marks)
            {
                var reg = Data.TestParticipants.FirstOrDefault(t => t.TestId == message.TestId && t.SubjectId == message.SubjectId
                    && t.DocumentSeria == mark.DocSeria && t.DocumentNumber == mark.DocNumber);
                if (reg == null)
                    result.Add(mark);
                else
                {
                    reg.Mark5 = mark.Mark5;
                    reg.Mark100 = mark.Mark100;
                }
            }
            return result;
        }

        /// <summary>
        /// Marks the message read and saves the deviations, as merged by the client, on the card of
        /// the pupil it is about; null (the message brought none) leaves the card's.
        /// </summary>
        public void AcceptStudentInformationMessage(long id, DtoDeviation dtoDeviation)
        {
            var message = (Contracts.DTO.MigrationMessages.StudentInformationMessage) Get(id).Message;
            AcceptMessage(id);
            if (dtoDeviation == null)
                return;
            var students = new StudentService();
            var card = students.GetStudentCard(message.StudentId);
            card.Deviation = dtoDeviation;
            students.SaveStudentCard(card);
        }

        public void CreateMigrationMessage(long forAppServId, object message) { throw new NotSupportedException(); }
    }
}
