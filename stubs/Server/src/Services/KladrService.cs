// Stand-in for the application server: KladrService, the address classifier of the data file's kladr lines.
using Contracts;
using Contracts.DTO.Dictionaries.Kladr;
using Contracts.Services;
using System.Collections.Generic;
using System;
using System.Linq;

namespace Server.Services
{
    public class KladrService : ServiceBase, IKladrService
    {
        // A kladr line: region; district; settlement; settlement type; street; street type; post index.
        private static IList<T> Items<T>(Func<string[], bool> match, int text, int type) where T : Kladr, new()
        {
            return Data.Kladr.Where(match).GroupBy(k => k[text]).Select((g, i) => new T
                {
                    Id = i + 1, Text = g.Key, Type = type < 0 ? null : g.First()[type]
                }).OrderBy(k => k.Text).ToList();
        }

        public IList<KladrRegion> GetRegions()
        {
            return Items<KladrRegion>(k => true, 0, -1);
        }

        public IList<KladrDistrict> GetDistricts(string regionName)
        {
            return Items<KladrDistrict>(k => k[0] == regionName, 1, -1);
        }

        public IList<KladrSettlement> GetSettlements(string regionName, string districtName)
        {
            return Items<KladrSettlement>(k => k[0] == regionName && k[1] == districtName, 2, 3);
        }

        /// <summary>
        /// Each street with its post index.
        /// </summary>
        public IList<KladrStreet> GetStreets(string regionName, string districtName, string settlementName)
        {
            var streets = Items<KladrStreet>(k => k[0] == regionName && k[1] == districtName && k[2] == settlementName, 4, 5);
            foreach (var street in streets)
                street.PostIndex = Data.Kladr.First(k => k[0] == regionName && k[1] == districtName && k[2] == settlementName && k[4] == street.Text)[6];
            return streets;
        }

    }
}
