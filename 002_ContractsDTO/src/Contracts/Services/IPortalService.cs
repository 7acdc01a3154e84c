/*
 * Finds students by names and by document series and number. GetStudent repeats those arguments,
 * adds a student id and returns a string paired with bytes.
 */
using System.Collections.Generic;
using Contracts.DTO.Portal;

namespace Contracts.Services
{
    public interface IPortalService
    {
        DtoRequestedStudents FindStudents(string family, string name, string surname, string seria, string number);
        KeyValuePair<string, byte[]> GetStudent(string family, string name, string surname, string seria, string number, long studentId);
    }
}
