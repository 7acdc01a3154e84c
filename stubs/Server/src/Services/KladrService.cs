// Stand-in for the application server: KladrService.
using Contracts;
using Contracts.DTO.Dictionaries.Kladr;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class KladrService : ServiceBase, IKladrService
    {
        // Members nothing calls yet.
        public IList<KladrRegion> GetRegions() { throw new NotSupportedException(); }
        public IList<KladrDistrict> GetDistricts(string regionName) { throw new NotSupportedException(); }
        public IList<KladrSettlement> GetSettlements(string regionName, string districtName) { throw new NotSupportedException(); }
        public IList<KladrStreet> GetStreets(string regionName, string districtName, string settlementName) { throw new NotSupportedException(); }
    }
}
