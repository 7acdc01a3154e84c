// Stand-in for the application server: StudentGroupService.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class StudentGroupService : ServiceBase, IStudentGroupService
    {
        // Members nothing calls yet.
        public IList<DtoStudentGroup> GetForClassType(ClassType? classType) { throw new NotSupportedException(); }
        public DtoStudentGroup GetDefault(long schoolClassId) { throw new NotSupportedException(); }
        public IList<string> GetLessonsGroupAssignedTo(long studentGroupId) { throw new NotSupportedException(); }
    }
}
