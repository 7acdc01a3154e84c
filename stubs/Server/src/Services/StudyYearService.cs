// Stand-in for the application server: the study years of the data file.
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO;
using Contracts.Services;

namespace Server.Services
{
    public class StudyYearService : ServiceBase, IStudyYearService
    {
        public IList<DtoStudyYear> GetAll()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Null when the data holds no year starting in yearNumber.
        /// </summary>
        public DtoStudyYear GetYearForNumber(int yearNumber)
        {
            return Data.StudyYears.FirstOrDefault(y => y.Number == yearNumber);
        }
    }
}
