/*
 * Header data for table 6: turns ReportYear into birth-year labels for four age bands and carries
 * the rows and a Women count.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.Reports2009.Sv1
{
    [Serializable]
    public class DtoSv1Table6
    {
        public string Age15year
        {
            get { return (ReportYear - 16).ToString(); }
        }

        public string Age1617year
        {
            // For example, ReportYear 2010 gives "1993-1992" here, "1994" for Age15year,
            // "1991-1980" for Age1829year and "1979" for Age30year.
            get { return string.Format("{0}-{1}", ReportYear - 17, ReportYear - 18); }
        }

        public string Age1829year
        {
            get { return string.Format("{0}-{1}", ReportYear - 19, ReportYear - 30); }
        }

        public string Age30year
        {
            get { return (ReportYear - 31).ToString(); }
        }

        public int ReportYear { get; set; }

        public List<DtoSv1Table6Line> Lines { get; set; }

        public long Women { get; set; }
    }
}
