// Stand-in for the application server: WorkerService.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.DTO.StazhCalculate;
using Contracts.DTO.WorkerCard;
using Contracts.DTO.WorkersPad;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;
using System.Linq;

namespace Server.Services
{
    public class WorkerService : ServiceBase, IWorkerService
    {
        // Members nothing calls yet.
        public void SaveNewWorkers(IList<DtoNewWorker> newWorkers) { throw new NotSupportedException(); }
        public DtoWorkersPad GetWorkersSummary() { throw new NotSupportedException(); }
        public IList<DtoWorkerGridItem> GetWorkersByJob(JobType jobType, long jobId) { throw new NotSupportedException(); }
        public IList<DtoWorkerGridItem> GetOldWorkers() { throw new NotSupportedException(); }
        public IList<DtoWorkerGridItem> GetNewWorkers() { throw new NotSupportedException(); }
        public DtoWorkerCard GetWorkerCard(long workerId, DateTime now) { throw new NotSupportedException(); }
        public long SaveWorkerCard(DtoWorkerCard workerCard) { throw new NotSupportedException(); }
        public IList<DtoWorker> GetWorkers() { return Data.Workers.Where(w => w.OuId == Data.OuId).Select(w => w.Worker).ToList(); }
        public IList<DtoWorker> GetTeachers(long subjectId) { throw new NotSupportedException(); }
        public IList<DtoWorker> GetTeachers() { throw new NotSupportedException(); }
        public IList<DtoSigner> GetSigners() { throw new NotSupportedException(); }
        public IList<DtoStavka> GetWorkerOpenStavks(long workerId, DateTime now) { throw new NotSupportedException(); }
        public DtoStavka GetWorkerOpenStavkaByJobPosition(long workerId, string stavka, DateTime now) { throw new NotSupportedException(); }
        public IList<DtoStavka> GetStavka(long workerId) { throw new NotSupportedException(); }
        public IList<DtoFindWorker> FindWorkers(string family, string name, string patronymic, DateTime? date) { throw new NotSupportedException(); }
        public DtoStazhCalculate FillCalculateStazh(DtoStazhCalculate dto) { throw new NotSupportedException(); }
        public void SaveCalculateStazh(IList<DtoStazhCalculate> list) { throw new NotSupportedException(); }
        public IList<StudyPeriodType> GetTeacherLessonsStudyPeriodTypes(long workerId) { throw new NotSupportedException(); }
        public void DeleteNewWorker(long workerId) { throw new NotSupportedException(); }
        public int GetWorkerOrderCount(long workerId) { throw new NotSupportedException(); }
        public DtoAttestation GetLastAttestation(long workerId) { throw new NotSupportedException(); }
        public void SaveStavka(DtoStavka s) { throw new NotSupportedException(); }
        public void SaveAttestation(DtoAttestation dtoAtt) { throw new NotSupportedException(); }
    }
}
