// Stand-in for the application server: PortalService.
using Contracts;
using Contracts.DTO.Portal;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class PortalService : ServiceBase, IPortalService
    {
        // Members nothing calls yet.
        public DtoRequestedStudents FindStudents(string family, string name, string surname, string seria, string number) { throw new NotSupportedException(); }
        public KeyValuePair<string, byte[]> GetStudent(string family, string name, string surname, string seria, string number, long studentId) { throw new NotSupportedException(); }
    }
}
