// Stand-in for the application server: PortalService, the region's portal of pupils' cards, over the
// pupils of every OU of the data file.
using Contracts;
using Contracts.DTO.Portal;
using Contracts.Services;
using System.Collections.Generic;
using System;
using System.Linq;
using Contracts.DTO;

namespace Server.Services
{
    public class PortalService : ServiceBase, IPortalService
    {
        private static bool Same(string value, string part)
        {
            return string.IsNullOrEmpty(part) || string.Equals((value ?? string.Empty).Trim(), part.Trim(), StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// The pupils with this family name and name, and with the patronymic and a document of this
        /// series and number where they are given.
        /// </summary>
        private static IEnumerable<ServerData.StudentRecord> Matching(string family, string name, string surname, string seria, string number)
        {
            var students = new StudentService();
            return Data.Students.Where(s =>
                {
                    var card = students.GetStudentCard(s.Student.Id);
                    var documents = new[] {card.Passport, card.BirthCertificate, card.ResidencePermit, card.TempIdDocument, card.OtherDocument};
                    return !string.IsNullOrEmpty(family) && !string.IsNullOrEmpty(name) && Same(card.Fio.Family, family)
                           && Same(card.Fio.Name, name) && Same(card.Fio.Surname, surname)
                           && (string.IsNullOrEmpty(seria) && string.IsNullOrEmpty(number)
                               || documents.Any(d => d != null && Same(d.Seria, seria) && Same(d.Number, number)));
                }).ToList();
        }

        public DtoRequestedStudents FindStudents(string family, string name, string surname, string seria, string number)
        {
            return new DtoRequestedStudents
            {
                Students = Matching(family, name, surname, seria, number)
                    .Select(s => new DtoRequestedStudent {Id = s.Student.Id, IsLeftOu = !Data.Ous.Any(ou => ou.Id == s.OuId)}).ToList()
            };
        }

        /// <summary>
        /// The card file of a pupil found by the same search.
        /// </summary>
        public KeyValuePair<string, byte[]> GetStudent(string family, string name, string surname, string seria, string number, long studentId)
        {
            if (!Matching(family, name, surname, seria, number).Any(s => s.Student.Id == studentId))
                throw new ArgumentException("Ученик не найден");
            return new StudentService().SaveXmlStudentCard(studentId);
        }
    }
}
