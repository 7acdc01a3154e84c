using Contracts.DTO.Dictionaries;
using Xunit;

namespace Tests.Contracts
{
    public class EnumDictTests
    {
        // The screens find a dictionary item by its enum key (report list, order types, statuses):
        // a present key gives its item, a missing one gives null, and Remove drops every item with
        // the key.
        [Fact]
        public void LookupByKeyFindsTheItemAndMissingKeysGiveNull()
        {
            var dict = new EnumDict<ReportType, ReportTypeEx>
            {
                new ReportTypeEx(ReportType.Osh1, "ОШ-1"),
                new ReportTypeEx(ReportType.D7, "Д-7"),
                new ReportTypeEx(ReportType.D7, "Д-7 (повтор)"),
            };

            Assert.Equal("ОШ-1", dict[ReportType.Osh1].Text);
            Assert.Equal("Д-7", dict[ReportType.D7].Text);
            Assert.Null(dict[ReportType.Sv1]);
            Assert.False(dict.ContainsKey(ReportType.Sv1));
            Assert.Equal(new[] { ReportType.Osh1, ReportType.D7, ReportType.D7 }, dict.Keys);

            Assert.True(dict.Remove(ReportType.D7));
            Assert.False(dict.ContainsKey(ReportType.D7));
            Assert.Single(dict);
            Assert.False(dict.Remove(ReportType.D7));
        }
    }
}
