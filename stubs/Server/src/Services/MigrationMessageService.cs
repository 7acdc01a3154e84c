// Stand-in for the application server: MigrationMessageService.
using Contracts;
using Contracts.DTO.Dictionaries;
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
        /// Marks the message read and puts what it carries on the card of the pupil it is about: the
        /// deviations as merged by the client (null, the message brought none, leaves the card's),
        /// its awards, achievements and physical data, and its marks, a row of the marks history
        /// for each class and subject of a year and school.
        /// </summary>
        public void AcceptStudentInformationMessage(long id, DtoDeviation dtoDeviation)
        {
            var message = (Contracts.DTO.MigrationMessages.StudentInformationMessage) Get(id).Message;
            AcceptMessage(id);
            var students = new StudentService();
            var card = students.GetStudentCard(message.StudentId);
            if (dtoDeviation != null)
                card.Deviation = dtoDeviation;
            foreach (var award in XmlClassInfo.GetData<XmlAwardInfo>(message.XmlAwards).Awards ?? new List<XmlAward>())
                card.Awards.Add(StudentService.FromXml(award));
            foreach (var a in XmlClassInfo.GetData<XmlAchievementInfo>(message.XmlAchievement).Achievements ?? new List<XmlAchievement>())
                card.Achievements.Add(StudentService.FromXml(a));
            foreach (var p in XmlClassInfo.GetData<XmlPhysicalDataInfo>(message.XmlPhysicalData).XmlPhysicalDatas ?? new List<XmlPhysicalData>())
                card.PhysicalData.Add(StudentService.FromXml(p));
            var years = XmlClassInfo.GetData<StudentXmlMarkWrapper>(message.XmlMarks).Years ?? new List<StudentXmlMarkYear>();
            foreach (var row in years.SelectMany(y => y.OUs).SelectMany(ou => ou.Marks.GroupBy(m => new {m.Parallel, m.Subject})))
            {
                // A period's mark: of the quarter, else of the semester or trimester of that number.
                Func<StandardMarkType[], string> mark = types =>
                    row.Where(m => types.Contains(m.StandartMarkType)).Select(m => m.Mark.ToStringValue()).LastOrDefault();
                card.MarkHistory.Add(new DtoMarkHistory((ClassType)row.Key.Parallel, row.Key.Subject,
                    mark(new[] {StandardMarkType.FirstQuarter, StandardMarkType.FirstSemestr, StandardMarkType.FirstTrimestr}),
                    mark(new[] {StandardMarkType.SecondQuarter, StandardMarkType.SecondSemestr, StandardMarkType.SecondTrimestr}),
                    mark(new[] {StandardMarkType.ThirdQuarter, StandardMarkType.ThirdTrimestr}), mark(new[] {StandardMarkType.FourthQuarter}),
                    mark(new[] {StandardMarkType.Year}), mark(new[] {StandardMarkType.Exam}), mark(new[] {StandardMarkType.Final})));
            }
            students.SaveStudentCard(card);
        }

        public void CreateMigrationMessage(long forAppServId, object message) { throw new NotSupportedException(); }
    }
}
