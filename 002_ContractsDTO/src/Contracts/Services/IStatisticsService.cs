/*
 * Drills down statistics by date from region app servers to their Ou list, then to one Ou's
 * classes. It also has region movement lists and per-region detail keyed by a string id.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Statistics;

namespace Contracts.Services
{
    public interface IStatisticsService
    {
        IList<DtoRegionWithCount> GetRegionAppServersStats(DateTime date);

        IList<DtoOuWithCount> GetOuList(long regionAppServerId, DateTime date);

        IList<DtoSchoolClassInfo> GetSchoolClassListInfo(long ouId, DateTime date);

        DtoOuInfo GetOuInfo(long ouId);

        IList<DtoRegionMovement> GetRegionAppServersMovement();

        DtoRegionMovementInfo GetRegionMovementInfo(string regionId);
    }
}
