using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.ProverimCom;

namespace Contracts.Services
{
    /// <summary>
    /// Marks of a whole class for one lesson, read and saved as a single object.
    /// </summary>
    public interface IMarkService
    {
        DtoSchoolClassMarks GetMarksForSchoolClass(long schoolClassId, long lessonId);
        /// <summary>
        /// Expects a dto of the same shape as GetMarksForSchoolClass returns.
        /// </summary>
        void SaveMarksForSchoolClass(DtoSchoolClassMarks dto);
        IList<ProverimComStat> GetMarksStat(StandardMarkType standardMarkType);

        /// <summary>
        /// The marks of an extern lesson, in the shape GetMarksForSchoolClass returns.
        /// </summary>
        DtoSchoolClassMarks GetMarksForExternLesson(long lessonId);
    }
}
