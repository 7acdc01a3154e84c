// Stand-in for the application server: MarkService.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.ProverimCom;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class MarkService : ServiceBase, IMarkService
    {
        // Members nothing calls yet.
        public DtoSchoolClassMarks GetMarksForSchoolClass(long schoolClassId, long lessonId) { throw new NotSupportedException(); }
        public void SaveMarksForSchoolClass(DtoSchoolClassMarks dto) { throw new NotSupportedException(); }
        public IList<ProverimComStat> GetMarksStat(StandardMarkType standardMarkType) { throw new NotSupportedException(); }
        public DtoSchoolClassMarks GetMarksForExternLesson(long lessonId) { throw new NotSupportedException(); }
    }
}
