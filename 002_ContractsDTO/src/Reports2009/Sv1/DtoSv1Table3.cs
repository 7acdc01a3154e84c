/*
 * Section 3 of the Sv1 report: a list of lines for rows 1 to 8, plus eight summary values that
 * DtoSv1Report.GetValue returns, in declaration order, as rows 9 to 16 of column 3.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.Reports2009.Sv1
{
    [Serializable]
    public class DtoSv1Table3
    {
        public List<DtoSv1Table3Line> Lines { get; set; }

        public double FinishedCommonEarlier { get; set; }

        public double FinishedCommonLastYear { get; set; }

        public double FinishedEveningEarlier { get; set; }

        public double FinishedEveningLastYear { get; set; }

        public double InVillages { get; set; }

        public double StudiedCommonLastYear { get; set; }

        public double StudyingInYoungGroups { get; set; }

        public double SessionModeStudents { get; set; }
    }
}
