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
        /// <summary>
        /// The groups of the OU's classes of the parallel in the current study year.
        /// </summary>
        public IList<DtoStudentGroup> GetForClassType(ClassType? classType)
        {
            var classes = new SchoolClassService().GetSchoolClasses(classType).Select(c => c.Id).ToList();
            return Data.StudentGroups.Where(g => classes.Contains(g.SchoolClassId)).Select(SchoolClassService.ToStudentGroup).ToList();
        }

        public DtoStudentGroup GetDefault(long schoolClassId)
        {
            return SchoolClassService.ToStudentGroup(Data.StudentGroups.Single(g => g.SchoolClassId == schoolClassId && g.IsDefault));
        }

        /// <summary>
        /// The lessons that the group takes, by their subjects' names.
        /// </summary>
        public IList<string> GetLessonsGroupAssignedTo(long studentGroupId)
        {
            return Data.AllLessons().Where(l => l.Value.Groups.Any(g => g.Id == studentGroupId)).Select(l => l.Value.Subject.Subject).ToList();
        }
    }
}
