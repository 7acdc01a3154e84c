// Stand-in for the application server: WorkerService.
using System.Linq;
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
using Contracts.DTO.Components;

namespace Server.Services
{
    public class WorkerService : ServiceBase, IWorkerService
    {
        // The kinds of service length a card holds and the length calculation fills.
        public const string GeneralStazh = "Общий";
        public const string ContinuousStazh = "Непрерывный";
        public const string ExtraPayStazh = "На надбавку";
        public const string PedagogStazh = "Педагогический";

        /// <summary>
        /// The workers of the session's OU.
        /// </summary>
        private static IEnumerable<ServerData.WorkerRecord> OuWorkers
        {
            get { return Data.Workers.Where(w => w.OuId == Data.OuId); }
        }

        /// <summary>The current OU's working staff: neither new nor dismissed.</summary>
        internal static IEnumerable<ServerData.WorkerRecord> OuStaff
        {
            get { return OuWorkers.Where(w => !w.IsNew && !w.Dismissed); }
        }

        private static IList<DtoWorkerGridItem> GridItems(IEnumerable<ServerData.WorkerRecord> workers)
        {
            return workers.OrderBy(w => w.Worker.Fio.LongFio).Select(w => new DtoWorkerGridItem(w.Worker.Id, w.Worker.Fio)).ToList();
        }

        private static ServerData.WorkerRecord Record(long workerId)
        {
            return Data.Workers.Single(w => w.Worker.Id == workerId);
        }

        public void SaveNewWorkers(IList<DtoNewWorker> newWorkers)
        {
            foreach (var newWorker in newWorkers)
            {
                long id = Data.Workers.Max(w => w.Worker.Id) + 1;
                var record = new ServerData.WorkerRecord
                {
                    Worker = new DtoWorker(id, new Fio(newWorker.Family, newWorker.Name, newWorker.Surname), newWorker.RegistryNumber),
                    OuId = Data.OuId,
                    BirthDate = newWorker.Birthdate,
                    Sex = newWorker.Sex,
                    IsNew = true
                };
                // The card takes the rest of what the list took, its document by the document's kind.
                var general = CardOf(record).GeneralData;
                general.BirthPlace = newWorker.Birthplace ?? "";
                general.Citizenship = newWorker.Citizenship ?? general.Citizenship;
                general.MaritalStatus = newWorker.MaritalStatusType ?? general.MaritalStatus;
                general.Education = newWorker.EducationType;
                general.YoungSpecialist = newWorker.YoungWorker;
                if (newWorker.DocumentType.HasValue)
                {
                    var document = new DtoDocument {DocumentType = newWorker.DocumentType.Value, Number = newWorker.DocumentNumber,
                        Seria = newWorker.DocumentSeria, GivenBy = newWorker.DocumentGivenBy, GivenDate = newWorker.DocumentGivenDate};
                    StudentService.PutDocument(general, document);
                }
                Data.Workers.Add(record);
            }
        }

        /// <summary>
        /// One tree item per post of the OU's working staff, with its head count.
        /// </summary>
        public DtoWorkersPad GetWorkersSummary()
        {
            var jobs = OuStaff.Where(w => w.JobId != null)
                .GroupBy(w => w.JobId.Value)
                .Select(g => new DtoJobsTreeItem(JobType.Primary, g.First().JobGroup, g.Key, g.First().JobTitle, g.Count()))
                .OrderBy(j => j.JobGroupType).ThenBy(j => j.JobTitle).ToList();
            return new DtoWorkersPad(jobs, OuWorkers.Count(w => w.IsNew), OuWorkers.Count(w => w.Dismissed));
        }

        public IList<DtoWorkerGridItem> GetWorkersByJob(JobType jobType, long jobId)
        {
            return GridItems(OuStaff.Where(w => w.JobId == jobId && jobType == JobType.Primary));
        }

        public IList<DtoWorkerGridItem> GetOldWorkers()
        {
            return GridItems(OuWorkers.Where(w => w.Dismissed));
        }

        public IList<DtoWorkerGridItem> GetNewWorkers()
        {
            return GridItems(OuWorkers.Where(w => w.IsNew));
        }

        public DtoWorkerCard GetWorkerCard(long workerId, DateTime now)
        {
            var record = Data.Workers.SingleOrDefault(w => w.Worker.Id == workerId);
            if (record == null)
                return null;
            // The lessons are the study plans' of the current year that the worker teaches.
            var card = ServerData.Copy(CardOf(record));
            card.Lessons = ReportService.TeacherLessons(workerId, Data.StudyYear).Select(OuService.LessonOf).ToList();
            return card;
        }

        /// <summary>
        /// The worker's card, made from his record the first time it is asked for, then kept as it
        /// was last saved.
        /// </summary>
        internal static DtoWorkerCard CardOf(ServerData.WorkerRecord record)
        {
            if (record.Card == null)
            {
                var workerId = record.Worker.Id;
                record.Card = new DtoWorkerCard
                {
                    Id = workerId,
                    GeneralData = new DtoWorkerGeneralData
                    {
                        WorkerId = workerId,
                        IxmenexCode = "С-" + workerId,
                        LkNumber = record.Worker.TabelNumber,
                        Fio = new Fio(record.Worker.Fio.Family, record.Worker.Fio.Name, record.Worker.Fio.Surname),
                        BirthDate = record.BirthDate,
                        Sex = record.Sex,
                        BirthPlace = "",
                        InnNumber = "",
                        Pensionnoe = "",
                        Citizenship = new DictionaryService().GetStrings<CitizenshipType>().FirstOrDefault(),
                        MaritalStatus = new DictionaryService().GetStrings<MaritalStatusType>().FirstOrDefault()
                    },
                    Orders = new List<DtoOrderInfo>(),
                    Stavka = StavkaOf(record),
                    Contacts = new List<DtoContact>(),
                    EducationDocuments = new List<DtoEducationDocument>(),
                    PostGraduateDocuments = new List<DtoPostGraduateDocument>(),
                    PartTimeStudyings = new List<DtoPartTimeStudying>(),
                    ForeignLanguages = new List<DtoForeignLanguage>(),
                    Occupations = new List<DtoOccupation>(),
                    Subjects = new List<DtoSubject>(),
                    FamilyMembers = new List<DtoFamilyMember>(),
                    MilitaryRegistration = new DtoMilitaryRegistration(),
                    SocialPrivileges = new List<DtoSocialPrivilege>(),
                    Bonuses = new List<DtoWorkerBonus>(),
                    Awards = new List<DtoWorkerAward>(),
                    Lessons = new List<DtoLesson>(),
                    Stazh = new[] { GeneralStazh, ContinuousStazh, ExtraPayStazh, PedagogStazh }
                        .Select(type => record.Stazh.FirstOrDefault(s => s.StazhType == type) ?? new DtoWorkerStazh(type)).ToList(),
                    Attestations = new List<DtoAttestation>(),
                    QualificationUpgrades = new List<DtoQualificationUpgrade>(),
                    Retrainings = new List<DtoRetraining>(),
                    Vacations = new List<DtoVacation>()
                };
            }
            return record.Card;
        }

        /// <summary>
        /// The saved card replaces the kept one, its name and service records become the worker's;
        /// the new version is handed back.
        /// </summary>
        public long SaveWorkerCard(DtoWorkerCard workerCard)
        {
            var record = Record(workerCard.Id);
            var card = ServerData.Copy(workerCard);
            Data.GiveIds(card);
            card.Version++;
            card.GeneralData.Version = card.Version;
            // A card saved with no attitude to military service holds an empty registration.
            if (card.MilitaryRegistration == null)
                card.MilitaryRegistration = new DtoMilitaryRegistration();
            record.Card = card;
            record.Worker.Fio = new Fio(card.GeneralData.Fio.Family, card.GeneralData.Fio.Name, card.GeneralData.Fio.Surname);
            record.BirthDate = card.GeneralData.BirthDate;
            record.Sex = card.GeneralData.Sex;
            record.Stazh.Clear();
            record.Stazh.AddRange(card.Stazh.Where(s => !s.IsEmpty));
            return card.Version;
        }

        /// <summary>
        /// The working staff of the OU.
        /// </summary>
        public IList<DtoWorker> GetWorkers()
        {
            return OuWorkers.Where(w => !w.Dismissed).OrderBy(w => w.Worker.Fio.LongFio).Select(w => w.Worker).ToList();
        }

        /// <summary>
        /// The OU's workers whose name parts begin with those given (case aside) and who were born
        /// on the date given; a part left null is not compared.
        /// </summary>
        public IList<DtoFindWorker> FindWorkers(string family, string name, string patronymic, DateTime? date)
        {
            Func<string, string, bool> matches = (value, start) =>
                start == null || (value ?? "").StartsWith(start, StringComparison.CurrentCultureIgnoreCase);
            return OuWorkers.Where(w => matches(w.Worker.Fio.Family, family) && matches(w.Worker.Fio.Name, name)
                                        && matches(w.Worker.Fio.Surname, patronymic)
                                        && (date == null || w.BirthDate == date.Value.Date))
                .OrderBy(w => w.Worker.Fio.LongFio)
                .Select(w => new DtoFindWorker(w.BirthDate, w.Worker)).ToList();
        }

        private static DtoWorkerStazh StazhOf(ServerData.WorkerRecord record, string type)
        {
            var stazh = record.Stazh.FirstOrDefault(s => s.StazhType == type);
            return stazh == null ? new DtoWorkerStazh(type) : ServerData.Copy(stazh);
        }

        /// <summary>
        /// The worker's four kinds of service length as his records hold them.
        /// </summary>
        public DtoStazhCalculate FillCalculateStazh(DtoStazhCalculate dto)
        {
            var record = Record(dto.WorkerId);
            dto.GeneralStazh = StazhOf(record, GeneralStazh);
            dto.ContinuousStazh = StazhOf(record, ContinuousStazh);
            dto.ExtraPayStazh = StazhOf(record, ExtraPayStazh);
            dto.PedagogStazh = StazhOf(record, PedagogStazh);
            return dto;
        }

        /// <summary>
        /// The recalculated lengths replace the workers' records of their kind (and their cards').
        /// </summary>
        public void SaveCalculateStazh(IList<DtoStazhCalculate> list)
        {
            foreach (var dto in list)
            {
                var record = Record(dto.WorkerId);
                foreach (var stazh in new[] { dto.GeneralStazh, dto.ContinuousStazh, dto.ExtraPayStazh, dto.PedagogStazh })
                {
                    if (stazh == null || stazh.IsEmpty)
                        continue;
                    record.Stazh.RemoveAll(s => s.StazhType == stazh.StazhType);
                    record.Stazh.Add(ServerData.Copy(stazh));
                    if (record.Card != null)
                    {
                        record.Card.Stazh.Remove(record.Card.Stazh.FirstOrDefault(s => s.StazhType == stazh.StazhType));
                        record.Card.Stazh.Add(ServerData.Copy(stazh));
                    }
                }
            }
        }

        public void DeleteNewWorker(long workerId)
        {
            Data.Workers.Remove(Record(workerId));
        }

        public int GetWorkerOrderCount(long workerId)
        {
            var record = Record(workerId);
            return record.Card == null ? 0 : record.Card.Orders.Count;
        }

        // Members nothing calls yet.
        public IList<DtoWorker> GetTeachers(long subjectId) { throw new NotSupportedException(); }
        /// <summary>The current OU's workers: the data file holds no posts, so each may teach (the reports' teacher choice).</summary>
        public IList<DtoWorker> GetTeachers()
        {
            return Data.Workers.Where(w => w.OuId == Data.OuId).Select(w => w.Worker).ToList();
        }

        /// <summary>The current OU's working workers (neither new nor dismissed), each on his post, the stavka of his own id.</summary>
        public IList<DtoSigner> GetSigners()
        {
            return OuStaff.Select(w => new DtoSigner(w.Worker.Id, w.JobTitle, w.Worker.Fio)).ToList();
        }

        /// <summary>
        /// A new card's posts: the one of the worker's record, a full rate at his main place of work,
        /// under the worker's id (the posts that orders add take larger ids).
        /// </summary>
        private static List<DtoStavka> StavkaOf(ServerData.WorkerRecord record)
        {
            var stavka = new List<DtoStavka>();
            if (record.JobId != null)
                stavka.Add(new DtoStavka
                {
                    Id = record.Worker.Id, StavkaPercent = 1, IsEditable = true,
                    Job = new DtoJob {Id = record.JobId.Value, Position = record.JobTitle, JobGroup = record.JobGroup},
                    JobType = new DictionaryService().GetEnum<JobType, JobTypeEx>()[JobType.Primary]
                });
            return stavka;
        }

        /// <summary>
        /// The posts on the worker's card not ended before the date.
        /// </summary>
        internal static IEnumerable<DtoStavka> OpenStavks(long workerId, DateTime now)
        {
            return CardOf(Record(workerId)).Stavka.Where(s => s.WorkingEndDate == null || s.WorkingEndDate >= now.Date);
        }

        public IList<DtoStavka> GetWorkerOpenStavks(long workerId, DateTime now)
        {
            return OpenStavks(workerId, now).Select(s => ServerData.Copy(s)).ToList();
        }

        public DtoStavka GetWorkerOpenStavkaByJobPosition(long workerId, string stavka, DateTime now)
        {
            return OpenStavks(workerId, now).Where(s => s.JobPosition == stavka).Select(s => ServerData.Copy(s)).FirstOrDefault();
        }
        public IList<DtoStavka> GetStavka(long workerId) { throw new NotSupportedException(); }
        /// <summary>The kinds of study period of the classes whose groups the teacher's lessons of this study year teach.</summary>
        public IList<StudyPeriodType> GetTeacherLessonsStudyPeriodTypes(long workerId)
        {
            return ReportService.TeacherLessons(workerId, Data.StudyYear).SelectMany(l => l.Groups)
                .Select(g => Data.SchoolClass(Data.StudentGroup(g.Id).SchoolClassId).Properties.StudyPeriodType).Distinct().ToList();
        }
        public DtoAttestation GetLastAttestation(long workerId) { throw new NotSupportedException(); }
        public void SaveStavka(DtoStavka s) { throw new NotSupportedException(); }
        public void SaveAttestation(DtoAttestation dtoAtt) { throw new NotSupportedException(); }
    }
}
