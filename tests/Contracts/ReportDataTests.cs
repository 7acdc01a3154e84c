using System.Collections.Generic;
using Contracts.DTO.Reports2009.D7;
using Contracts.DTO.Reports2009.OSH1;
using Xunit;

namespace Tests.Contracts
{
    public class ReportDataTests
    {
        // The printed OSH-1 reads part 5's cells through GetValue: columns 4 and 5 hold their own figures.
        // A MUO's D-7 adds its schools' lines: the sum of line 87 is still line 87, with its own total and X cells.
        [Fact]
        public void CellsOfTheReportsAreReadAndAddedByTheirOwnFields()
        {
            var osh1 = new DtoOSH1ReportSerializableData { T5Data = new List<DtoOSH1T5Info> { new DtoOSH1T5Info { T5_3 = "1", T5_4 = "2", T5_5 = "3" } } };
            Assert.Equal(2m, osh1.GetValue("5", 1, 4));
            Assert.Equal(3m, osh1.GetValue("5", 1, 5));

            var sum = new DtoD7Line87(87, "РУПДК") { NoRusTotalLong = 2 } + new DtoD7Line87(87, "РУПДК") { NoRusTotalLong = 3 };
            Assert.IsType<DtoD7Line87>(sum);
            Assert.Equal("5", sum.NoRusTotal);
            Assert.Equal("X", sum.TotalByLang);
        }
    }
}
