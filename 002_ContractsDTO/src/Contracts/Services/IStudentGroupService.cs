/*
 * Lists student groups per grade, gives a class's default group, and returns strings for the
 * lessons a group is assigned to.
 */
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;

namespace Contracts.Services
{
    public interface IStudentGroupService
    {
        IList<DtoStudentGroup> GetForClassType(ClassType? classType);

        DtoStudentGroup GetDefault(long schoolClassId);

        IList<string> GetLessonsGroupAssignedTo(long studentGroupId);
    }
}
