// Stand-in for the application server: the session's context (user, MUO, OU, study year, clock).
using System;
using Contracts;
using Contracts.DTO;
using Contracts.Services;

namespace Server.Services
{
    public class ContextService : ServiceBase, IContextService
    {
        public string AppServerCode
        {
            get { return Data.AppServerCode; }
        }

        public long OuId
        {
            get { return Data.OuId; }
        }

        public long MuoId
        {
            get { return Data.MuoId; }
        }

        /// <summary>
        /// The OU's study plan of the current study year, known by the year's id.
        /// </summary>
        public long StudyPlanId
        {
            get { return Data.StudyYear.Id; }
        }

        public bool HasPrivilege(Privilege privilege)
        {
            return Data.CurrentUser != null && Data.CurrentUser.HasAnyPrivilege(privilege);
        }

        public DtoUser CurrentUser
        {
            get { return Data.CurrentUser; }
        }

        /// <summary>
        /// Setting the time keeps only its offset from the machine's clock.
        /// </summary>
        public DateTime Now
        {
            get { return Data.Now; }
            set { Data.TimeDiff = value - DateTime.Now; }
        }

        public TimeSpan TimeDiff
        {
            get { return Data.TimeDiff; }
        }

        public void ChangeOu(long ouId)
        {
            Data.ChangeOu(ouId);
        }

        public void ChangeMuo(long muoId)
        {
            Data.ChangeMuo(muoId);
        }

        public long StudyYearId
        {
            get { return Data.StudyYear.Id; }
        }

        public void ResetNow()
        {
            Data.TimeDiff = TimeSpan.Zero;
        }

        public ApplicationServerType ServerType
        {
            get { return Data.ServerType; }
        }

        public long GetAppServerId()
        {
            return Data.AppServerId;
        }

        public DtoStudyYear StudyYear
        {
            get { return Data.StudyYear; }
        }
    }
}
