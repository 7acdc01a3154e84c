/*
 * Bundles per-student education loads with MinLoad and MaxLoad values and a class-master mode
 * flag. The constructor leaves IsClassMasterMode false, and nothing checks that MinLoad stays at
 * or below MaxLoad.
 */
namespace Contracts.DTO.SchoolClass
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class DtoSchoolClassEducationLoad
    {
        public DtoSchoolClassEducationLoad()
        {
        }

        public DtoSchoolClassEducationLoad(int minLoad, int maxLoad, IList<DtoStudentEducationLoad> educationLoads)
        {
            this.EducationLoads = educationLoads;
            this.MinLoad = minLoad;
            this.MaxLoad = maxLoad;
        }

        public IList<DtoStudentEducationLoad> EducationLoads { get; set; }

        public int MinLoad { get; set; }

        public int MaxLoad { get; set; }

        public bool IsClassMasterMode { get; set; }
    }
}
