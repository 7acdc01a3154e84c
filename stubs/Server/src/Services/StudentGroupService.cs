// Stand-in for the application server: StudentGroupService.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Server.Services
{
    public class StudentGroupService : ServiceBase, IStudentGroupService
    {
        // Members nothing calls yet.
        public IList<DtoStudentGroup> GetForClassType(ClassType? classType) { throw new NotSupportedException(); }
        public DtoStudentGroup GetDefault(long schoolClassId) { throw new NotSupportedException(); }
        /// <summary>
        /// The lessons that the group takes, by their subjects' names.
        /// </summary>
        public IList<string> GetLessonsGroupAssignedTo(long studentGroupId)
        {
            return Data.AllLessons().Where(l => l.Value.Groups.Any(g => g.Id == studentGroupId)).Select(l => l.Value.Subject.Subject).ToList();
        }
    }
}
