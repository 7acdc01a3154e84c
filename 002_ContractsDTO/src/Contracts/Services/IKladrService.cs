/*
 * Walks a Kladr address hierarchy by name: regions, then districts of a region, settlements of a
 * district, and streets of a settlement.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries.Kladr;

namespace Contracts.Services
{
    public interface IKladrService
    {
        IList<KladrRegion> GetRegions();
        IList<KladrDistrict> GetDistricts(string regionName);
        IList<KladrSettlement> GetSettlements(string regionName, string districtName);
        IList<KladrStreet> GetStreets(string regionName, string districtName, string settlementName);
    }
}
