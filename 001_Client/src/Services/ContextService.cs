/*
 * Client-side context service that passes most queries and changes through to the injected server
 * context service, adding a cached offset between local and server time. Now refreshes TimeDiff
 * from the server at most once every five seconds and otherwise adds the stored offset to the
 * local clock. Setting Now or calling ResetNow updates the server and the local offset together.
 */
using System;
using Contracts;
using Contracts.DTO;
using Contracts.Services;
using Spring.Objects.Factory.Attributes;

namespace Client.Services
{
    public class ContextService : IContextService
    {
        [Required]
        public IContextService ServerContextService { private get; set; }
        /// <summary>
        /// Static, so every instance shares one refresh timestamp; it starts at DateTime.MinValue,
        /// which makes the first Now read fetch the offset.
        /// </summary>
        private static DateTime prevReq;
        public TimeSpan TimeDiff { get; private set; }

        public string AppServerCode
        {
            get
            {
                return ServerContextService.AppServerCode;
            }
        }

        public long OuId
        {
            get
            {
                return ServerContextService.OuId;
            }
        }

        public long MuoId
        {
            get
            {
                return ServerContextService.MuoId;
            }
        }

        public long StudyPlanId
        {
            get
            {
                return ServerContextService.StudyPlanId;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public long GetStudyPlanId()
        {
            throw new NotImplementedException();
        }

        public bool HasPrivilege(Privilege privelege)
        {
            return ServerContextService.HasPrivilege(privelege);
        }

        public DtoUser CurrentUser
        {
            get
            {
                return ServerContextService.CurrentUser;
            }
        }
        public DateTime Now
        {
            get
            {
                // With reads at 10:00:00 and 10:00:03, only the first asks the server; a read at
                // 10:00:06 asks again.
                if ((DateTime.Now - prevReq).TotalSeconds > 5)
                {
                    prevReq = DateTime.Now;
                    TimeDiff = ServerContextService.TimeDiff;
                }
                return DateTime.Now + TimeDiff;
            }
            set
            {
                // Resetting prevReq makes the next five seconds of reads use the offset computed
                // here instead of fetching it.
                prevReq = DateTime.Now;
                ServerContextService.Now = value;
                TimeDiff = value - DateTime.Now;
            }
        }


        public void ChangeOu(long ouId)
        {
            ServerContextService.ChangeOu(ouId);
        }

        public void ChangeMuo(long muoId)
        {
            ServerContextService.ChangeMuo(muoId);
        }

        public long StudyYearId
        {
            get
            {
                return ServerContextService.StudyYearId;
            }
        }

        public void ResetNow()
        {
            ServerContextService.ResetNow();
            // A zero offset makes Now return local time until a later read, more than five seconds
            // after the last refresh, fetches it from the server.
            TimeDiff = new TimeSpan();
        }


        public ApplicationServerType ServerType
        {
            get
            {
                return ServerContextService.ServerType;
            }
        }

        public long GetAppServerId()
        {
            return ServerContextService.GetAppServerId();
        }

        public DtoStudyYear StudyYear
        {
            get
            {
                return ServerContextService.StudyYear;
            }
        }
    }
}
