using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.DTO.StazhCalculate;
using Contracts.DTO.WorkerCard;
using Contracts.DTO.WorkersPad;

namespace Contracts.Services
{
    /// <summary>
    /// Staff records: workers, rates, attestations, length of service and signers.
    /// </summary>
    public interface IWorkerService
    {
        /// <summary>
        /// Saves newly entered workers as a batch.
        /// </summary>
        void SaveNewWorkers(IList<DtoNewWorker> newWorkers);
        DtoWorkersPad GetWorkersSummary();

        /// <param name="jobType"></param>
        /// <param name="jobId">При JobType = 3 - (ISCH_DynJob_ID schoolDynJobId),  при JobType= 4 - (JOST_ID jobSubjectTypeId) </param>
        IList<DtoWorkerGridItem> GetWorkersByJob(JobType jobType, long jobId);
        /// <summary>
        /// Workers that are already saved, as opposed to the new ones below.
        /// </summary>
        IList<DtoWorkerGridItem> GetOldWorkers();
        IList<DtoWorkerGridItem> GetNewWorkers();

        /// <summary>
        /// Персональная карточка работника
        /// </summary>
        /// <param name="workerId"></param>
        /// <param name="now">текущая дата</param>
        DtoWorkerCard GetWorkerCard(long workerId, DateTime now);
        /// <summary>
        /// Saves a personal card and returns the worker id.
        /// </summary>
        long SaveWorkerCard(DtoWorkerCard workerCard);

        IList<DtoWorker> GetWorkers();
        /// <summary>
        /// список всех учителей конкретного предмета
        /// определяется таблицей SUBJECT_OBJ_SPEC, 
        /// c фильтрацией по факту наличия квалификации, которая разрешает данному работник преподавать этот странный предмет
        /// </summary>
        /// <param name="subjectId">SUBJ_ID для этого предмета</param>
        IList<DtoWorker> GetTeachers(long subjectId);
        /// <summary>
        /// All teachers, without filtering by subject.
        /// </summary>
        IList<DtoWorker> GetTeachers();
        IList<DtoSigner> GetSigners();
        /// <summary>
        /// Rates still open on the given date, so the answer depends on the date passed in.
        /// </summary>
        IList<DtoStavka> GetWorkerOpenStavks(long workerId, DateTime now);
        /// <summary>
        /// Finds the open rate of a worker matching the given position on that date.
        /// </summary>
        DtoStavka GetWorkerOpenStavkaByJobPosition(long workerId, string stavka, DateTime now);
        IList<DtoStavka> GetStavka(long workerId);
        /// <summary>
        /// Null date means the search is not narrowed by date.
        /// </summary>
        IList<DtoFindWorker> FindWorkers(string family, string name, string patronymic, DateTime? date);

        #region Расчет стажа

        /// <summary>
        /// Fills in the computed length of service in the given object and returns it.
        /// </summary>
        DtoStazhCalculate FillCalculateStazh(DtoStazhCalculate dto);
        void SaveCalculateStazh(IList<DtoStazhCalculate> list);
        #endregion
        /// <summary>
        /// Study period types found among the teacher's lessons.
        /// </summary>
        IList<StudyPeriodType> GetTeacherLessonsStudyPeriodTypes(long workerId);
        void DeleteNewWorker(long workerId);
        /// <summary>
        /// Получает количество приказов связанных с работником
        /// </summary>
        /// <param name="workerId"></param>
        int GetWorkerOrderCount(long workerId);

        /// <summary>
        /// Most recent attestation for the worker.
        /// </summary>
        DtoAttestation GetLastAttestation(long workerId);
        void SaveStavka(DtoStavka s);
        void SaveAttestation(DtoAttestation dtoAtt);
    }
}
