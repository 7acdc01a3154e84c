// Stand-in for the application server: OrderService.
using Contracts;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.DTO;
using Contracts.DTO.WorkerCard;
using Contracts.Services;
using Contracts.Validation;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Server.Services
{
    public class OrderService : ServiceBase, IOrderService
    {
        // The order kinds the stand-in makes: each order type's DTO class.
        private static readonly Dictionary<OrderType, Type> OrderClasses = new Dictionary<OrderType, Type>
        {
            { OrderType.AssignClassOrder, typeof(DtoAssignClassOrder) },
            { OrderType.LeaveOuOrder, typeof(DtoLeaveOuOrder) },
            { OrderType.NameChangeOrder, typeof(DtoNameChangeOrder) },
            { OrderType.MoveToNextClassOrder, typeof(DtoMoveToNextClassOrder) },
            { OrderType.TrialMoveToNextClassOrder, typeof(DtoTrialMoveToNextClassOrder) },
            { OrderType.ChangeToExternatStudyTypeOrder, typeof(DtoChangeToExternatSTOrder) },
            { OrderType.ChangeToFamilyStudyTypeOrder, typeof(DtoChangeToFamilySTOrder) },
            { OrderType.ChangeToIndividualStudyTypeOrder, typeof(DtoChangeToIndividualSTOrder) },
            { OrderType.EnterOldOrder, typeof(DtoEnterOldOrder) },
            { OrderType.MoveToParallelClassOrder, typeof(DtoMoveToParallelClassOrder) },
            { OrderType.MoveToOtherClassOrder, typeof(DtoMoveToOtherClassOrder) },
            { OrderType.ChangeToDefaultStudyTypeOrder, typeof(DtoChangeToDefaultSTOrder) },
            { OrderType.StudentBonusOrder, typeof(DtoStudentBonusOrder) },
            { OrderType.ArbitraryStudentOrder, typeof(DtoArbitraryStudentOrder) },
            { OrderType.ArbitraryWorkerOrder, typeof(DtoArbitraryWorkerOrder) },
            { OrderType.ArbitraryOrder, typeof(DtoArbitraryOrder) },
            { OrderType.OrderCancelOrder, typeof(DtoOrderCancelOrder) },
            { OrderType.BusinessTripOrder, typeof(DtoWorkerBusinessTripOrder) },
            // The orders that put a worker on a post (stavka): a director is granted his post as any other.
            { OrderType.JobGrantedOrder, typeof(DtoJobGrantedOrder) },
            { OrderType.DirectorGrantedOrder, typeof(DtoJobGrantedOrder) },
            { OrderType.JobSwitchOrder, typeof(DtoJobSwitchOrder) },
            { OrderType.JobCancelledOrder, typeof(DtoJobCancelledOrder) },
            { OrderType.DirectorCancelledOrder, typeof(DtoJobCancelledOrder) },
            { OrderType.VacationOrder, typeof(DtoVacationOrder) },
            { OrderType.WorkerBonusOrder, typeof(DtoWorkerBonusOrder) },
            { OrderType.AttestationFinishedOrder, typeof(DtoAttestationOrder) },
        };

        private static IEnumerable<DtoBaseOrder> OuOrders
        {
            get { return Data.Orders.Where(o => o.OrderInfo.OuId == Data.OuId); }
        }

        private static OrderTypeEx TypeEx(OrderType type)
        {
            return new DictionaryService().GetEnum<OrderType, OrderTypeEx>()[type];
        }

        private static DtoOrderStudent OrderStudent(ServerData.StudentRecord record)
        {
            var schoolClass = Data.SchoolClasses.FirstOrDefault(c => c.SchoolClass.Id == record.SchoolClassId);
            return new DtoOrderStudent(record.Student.IxmenexCode, record.Student.Fio)
            {
                Id = record.Student.Id, LkNumber = record.Student.LkNumber, BirthDate = record.Student.BirthDate,
                Sex = record.Student.Sex, SchoolClass = schoolClass == null ? null : schoolClass.SchoolClass.Title
            };
        }

        public DtoBaseOrder Get(long id)
        {
            return ServerData.Copy(Data.Orders.Single(o => o.Id == id));
        }

        /// <summary>
        /// A new order of the type for the chosen pupils (or, for a cancel order, the chosen order),
        /// numbered next in its prefix and dated today.
        /// </summary>
        public DtoBaseOrder GetEmptyOrder(OrderType orderType, IList<IHasId> orderItems)
        {
            Type orderClass;
            if (!OrderClasses.TryGetValue(orderType, out orderClass))
                throw new NotSupportedException(string.Format("Приказ {0} не поддерживается", orderType));
            var order = (DtoBaseOrder)Activator.CreateInstance(orderClass);
            var ou = Data.Ous.Single(o => o.Id == Data.OuId);
            var info = new DtoOrderInfo { OuId = Data.OuId, OrderType = TypeEx(orderType), Date = Data.Now.Date, StudyYear = Data.StudyYear.ToString(),
                OuName = ou.Name, OuShortName = ou.ShortName };
            info.Prefix = info.OrderType.Prefix;
            info.NumberWithoutPrefix = GetNextOrderNumber(info.Prefix, info.Date);
            order.OrderInfo = info;
            var studentOrder = order as DtoStudentOrder;
            if (studentOrder != null)
            {
                studentOrder.Students = GetDtoStudentForPad(orderItems);
                var assign = order as DtoAssignClassOrder;
                if (assign != null)
                {
                    var record = Data.Students.First(s => s.Student.Id == orderItems[0].Id);
                    var grade = record.Card != null ? record.Card.TempClassType : null;
                    assign.ClassType = grade ?? Data.SchoolClasses.Where(c => c.OuId == Data.OuId).Min(c => c.SchoolClass.ClassType);
                }
                var record0 = Data.Students.First(s => s.Student.Id == orderItems[0].Id);
                var class0 = Data.SchoolClasses.FirstOrDefault(c => c.SchoolClass.Id == record0.SchoolClassId);
                var grades = new DictionaryService().GetEnum<ClassType, ClassTypeEx>();
                var next = order as DtoMoveToNextClassOrder;
                if (next != null && class0 != null)
                {
                    next.OldClassType = grades[class0.SchoolClass.ClassType];
                    next.NewClassType = grades.FirstOrDefault(g => g.Key > class0.SchoolClass.ClassType);
                }
                var trial = order as DtoTrialMoveToNextClassOrder;
                if (trial != null && class0 != null)
                {
                    trial.SourceClass = class0.SchoolClass;
                    trial.DestinantionClassType = grades.FirstOrDefault(g => g.Key > class0.SchoolClass.ClassType);
                    trial.StudentSubjects = ServerData.Copy(Data.Subjects);
                }
                var leave = order as DtoLeaveOuOrder;
                if (leave != null)
                    leave.LeavingReason = new DictionaryService().GetEnum<LeavingReasonType, LeavingReasonTypeEx>().First();
                var nameChange = order as DtoNameChangeOrder;
                if (nameChange != null)
                {
                    var names = (studentOrder.Students[0].Fio + "  ").Split(new[] { ' ' }, 3);
                    nameChange.OldFio = new Fio(names[0].Trim(), names[1].Trim(), names[2].Trim());
                    nameChange.NewFio = new Fio(nameChange.OldFio.Family, nameChange.OldFio.Name, nameChange.OldFio.Surname);
                }
                // A move starts from the first pupil's class (a parallel one among its grade); the default
                // study type offers the classes of his grade, or of the grade on his card, from the order's date.
                var move = order as DtoMoveToOtherClassOrder;
                if (move != null && class0 != null)
                    move.OldSchoolClass = class0.SchoolClass;
                var parallel = order as DtoMoveToParallelClassOrder;
                if (parallel != null && class0 != null)
                    parallel.ClassType = class0.SchoolClass.ClassType;
                var toDefault = order as DtoChangeToDefaultSTOrder;
                if (toDefault != null)
                {
                    toDefault.Date = info.Date;
                    var grade = class0 != null ? class0.SchoolClass.ClassType : record0.Card != null ? record0.Card.TempClassType : null;
                    toDefault.ClassType = grade ?? Data.SchoolClasses.Where(c => c.OuId == Data.OuId).Min(c => c.SchoolClass.ClassType);
                }
            }
            var workerOrder = order as DtoWorkerOrder;
            if (workerOrder != null)
                workerOrder.Workers = GetDtoWorkerForPad(orderItems);
            // A cancelled order is a suggested one too, but ends a post the worker holds.
            var suggested = order is DtoJobCancelledOrder ? null : order as DtoJobSuggestedOrder;
            if (suggested != null)
                suggested.Stavka = new DtoStavka { IsFullyEditable = true, IsEditable = true, StavkaPercent = 1, WorkingStartDate = info.Date };
            if (workerOrder != null)
                FillWorkerLines(workerOrder);
            var cancel = order as DtoOrderCancelOrder;
            if (cancel != null)
                cancel.CancelledOrderInfo = Get(orderItems[0].Id).OrderInfo;
            return order;
        }

        /// <summary>
        /// The order may be published when its number is free.
        /// </summary>
        public ErrorList CanDo(DtoBaseOrder dto)
        {
            var errors = IsOrderNumberFree(dto.OrderInfo.Prefix, dto.OrderInfo.NumberWithoutPrefix, dto.OrderInfo.Date);
            var cancelled = dto as DtoJobCancelledOrder;
            if (cancelled != null && cancelled.Stavka == null)
                errors.AddError(string.Format("{0} не занимает должность, которую прекращает приказ", cancelled.Workers[0].LongFio));
            return errors;
        }

        /// <summary>
        /// Keeps the order and does to the pupils' records what it says.
        /// </summary>
        public DtoBaseOrder PublishOrder(DtoBaseOrder dto)
        {
            dto.Id = dto.OrderInfo.Id = Data.Orders.Count == 0 ? 1 : Data.Orders.Max(o => o.Id) + 1;
            var studentOrder = dto as DtoStudentOrder;
            if (studentOrder != null)
                foreach (var student in studentOrder.Students)
                {
                    var record = Data.Students.Single(s => s.Student.Id == student.Id);
                    var schoolClassId = record.SchoolClassId;
                    Apply(dto, record);
                    if (record.SchoolClassId != schoolClassId)
                        Data.ClassMoves.Add(ClassMove(dto, schoolClassId, record.SchoolClassId));
                    if (record.Card != null)
                        record.Card.Orders.Add(ServerData.Copy(dto.OrderInfo));
                }
            var suggested = dto is DtoJobCancelledOrder ? null : dto as DtoJobSuggestedOrder;
            if (suggested != null)
                PutOnPost(suggested);
            var workerOrder = dto as DtoWorkerOrder;
            if (workerOrder != null)
                ApplyToWorkers(workerOrder);
            var cancel = dto as DtoOrderCancelOrder;
            if (cancel != null)
                Data.Orders.Single(o => o.Id == cancel.CancelledOrderInfo.Id).OrderInfo.CanceledBy = ServerData.Copy(dto.OrderInfo);
            Data.Orders.Add(ServerData.Copy(dto));
            return dto;
        }

        private static ServerData.ClassMoveRecord ClassMove(DtoBaseOrder dto, long? from, long? to)
        {
            var leave = dto as DtoLeaveOuOrder;
            return new ServerData.ClassMoveRecord
                {
                    Date = dto.OrderInfo.Date.Date, From = from, To = to,
                    Reason = leave != null && leave.LeavingReason != null ? leave.LeavingReason.Text : dto.OrderInfo.OrderType.Text,
                    Place = leave != null && leave.LeavingPlace != null ? leave.LeavingPlace.Text : string.Empty
                };
        }

        private static void Apply(DtoBaseOrder dto, ServerData.StudentRecord record)
        {
            var assign = dto as DtoAssignClassOrder;
            if (assign != null)
            {
                record.SchoolClassId = assign.SchoolClass.Id;
                record.IsNew = false;
                if (record.Card != null) record.Card.Newbie = false;
            }
            var next = dto as DtoMoveToNextClassOrder;
            var trial = dto as DtoTrialMoveToNextClassOrder;
            var grade = next != null ? next.NewClassType : trial != null ? trial.DestinantionClassType : null;
            if (grade != null)
            {
                // The class of the new grade with the pupil's letter, or none until a class is assigned.
                var old = Data.SchoolClasses.FirstOrDefault(c => c.SchoolClass.Id == record.SchoolClassId);
                var target = old == null ? null : Data.SchoolClasses.FirstOrDefault(c => c.OuId == old.OuId && c.StudyYearId == old.StudyYearId
                    && c.SchoolClass.ClassType == grade.Key && c.SchoolClass.Letter == old.SchoolClass.Letter);
                record.SchoolClassId = target == null ? (long?)null : target.SchoolClass.Id;
            }
            if (dto is DtoLeaveOuOrder)
            {
                record.SchoolClassId = null;
                record.OuId = 0;
            }
            var nameChange = dto as DtoNameChangeOrder;
            if (nameChange != null)
            {
                record.Student.Fio = nameChange.NewFio.LongFio;
                if (record.Card != null)
                    record.Card.Fio = new Fio(nameChange.NewFio.Family, nameChange.NewFio.Name, nameChange.NewFio.Surname);
            }
            // Enter old brings a pupil who had left back into the OU, without a class until one is assigned;
            // a move puts him in the chosen class; a study type order sets his study type (the default one
            // with the class he studies in again); a bonus is an award on his card.
            if (dto is DtoEnterOldOrder)
            {
                record.OuId = Data.OuId;
                record.SchoolClassId = null;
                record.StudyType = StudyType.Normal;
            }
            var move = dto as DtoMoveToOtherClassOrder;
            if (move != null)
                record.SchoolClassId = move.NewSchoolClass.Id;
            if (dto is DtoChangeToExternatSTOrder) record.StudyType = StudyType.Extern;
            if (dto is DtoChangeToFamilySTOrder) record.StudyType = StudyType.Family;
            if (dto is DtoChangeToIndividualSTOrder) record.StudyType = StudyType.Individual;
            var toDefault = dto as DtoChangeToDefaultSTOrder;
            if (toDefault != null)
            {
                record.StudyType = StudyType.Normal;
                record.SchoolClassId = toDefault.SchoolClass.Id;
            }
            var bonus = dto as DtoStudentBonusOrder;
            if (bonus != null)
                StudentService.CardOf(record).Awards.Add(new DtoAward(Data.NewId(), bonus.BonusType.Text, dto.OrderInfo.Date,
                    Data.Ous.Single(o => o.Id == Data.OuId).ShortName, bonus.Reason, true));
        }

        /// <summary>
        /// A job granted, director granted or job switch order: each worker holds the order's post
        /// (stavka) from its start, a switch ends the old one the day before; the post becomes the
        /// worker's (a new worker is new no more).
        /// </summary>
        private static void PutOnPost(DtoJobSuggestedOrder order)
        {
            foreach (var worker in order.Workers)
            {
                var record = Data.Workers.Single(w => w.Worker.Id == worker.WorkerId);
                var card = WorkerService.CardOf(record);
                var stavka = ServerData.Copy(order.Stavka);
                stavka.Id = Data.Workers.Where(w => w.Card != null).SelectMany(w => w.Card.Stavka).Select(s => s.Id).DefaultIfEmpty(0).Max() + 1;
                var jobSwitch = order as DtoJobSwitchOrder;
                if (jobSwitch != null)
                    card.Stavka.Single(s => s.Id == jobSwitch.OldStavka.Id).WorkingEndDate = (stavka.WorkingStartDate ?? order.OrderInfo.Date).AddDays(-1);
                card.Stavka.Add(stavka);
                record.JobId = stavka.Job.Id;
                record.JobTitle = stavka.Job.Position;
                record.JobGroup = stavka.Job.JobGroup;
                record.IsNew = false;
            }
        }

        /// <summary>
        /// The lines of the vacation, bonus and attestation orders, one a worker with his post, and
        /// the director's post that a director cancelled order ends.
        /// </summary>
        private static void FillWorkerLines(DtoWorkerOrder order)
        {
            Func<DtoWorker, string> post = worker => Data.Workers.Single(w => w.Worker.Id == worker.Id).JobTitle;
            var vacation = order as DtoVacationOrder;
            if (vacation != null)
                vacation.VacationList = order.Workers.ToDictionary(w => w, w => new DtoVacationOrderGrid(w) { JobName = post(w), MainDays = 28 });
            var bonus = order as DtoWorkerBonusOrder;
            if (bonus != null)
                bonus.BonusSumList = order.Workers.ToDictionary(w => w, w => new DtoWorkerBonusSum(w, string.Empty, post(w), 0));
            var attestation = order as DtoAttestationOrder;
            if (attestation != null)
                attestation.DtoAttestationOrderGrids = order.Workers.ToDictionary(w => w, w => new DtoAttestationOrderGrid(w) { JobName = post(w) });
            if (order.OrderInfo.OrderType.Key == OrderType.DirectorCancelledOrder)
                ((DtoJobCancelledOrder)order).Stavka = WorkerService.OpenStavks(order.Workers[0].Id, Data.Now)
                    .Where(s => s.Job.Id == DtoJob.DirectorJobId).Select(s => ServerData.Copy(s)).FirstOrDefault();
        }

        /// <summary>
        /// Does to the workers' cards what a worker order says: a cancelled post ends on its date
        /// (a worker left without a post is dismissed, his next post becomes his main one), a
        /// vacation, a bonus and an attestation are added to the card (the attestation's rating
        /// becomes that of his posts). Each card lists the order.
        /// </summary>
        private static void ApplyToWorkers(DtoWorkerOrder order)
        {
            foreach (var worker in order.Workers)
            {
                var record = Data.Workers.Single(w => w.Worker.Id == worker.Id);
                var card = WorkerService.CardOf(record);
                var cancelled = order as DtoJobCancelledOrder;
                if (cancelled != null)
                {
                    var end = cancelled.CancelledDate ?? order.OrderInfo.Date;
                    card.Stavka.First(s => s.Equals(cancelled.Stavka)).WorkingEndDate = end;
                    var open = WorkerService.OpenStavks(worker.Id, end.AddDays(1)).FirstOrDefault();
                    record.Dismissed = open == null;
                    record.JobId = open == null ? record.JobId : open.Job.Id;
                    record.JobTitle = open == null ? record.JobTitle : open.Job.Position;
                    record.JobGroup = open == null ? record.JobGroup : open.Job.JobGroup;
                }
                var vacation = order as DtoVacationOrder;
                if (vacation != null)
                {
                    var line = vacation.VacationList.Values.Single(l => l.WorkerId == worker.Id);
                    var annual = (string)vacation.VacationType == VacationType.AnnualVacation;
                    card.Vacations.Add(new DtoVacation
                    {
                        ExtraVacationType = annual ? null : vacation.VacationType,
                        MainVacationDays = annual ? line.MainDays : 0,
                        ExtraVacationDays = annual ? 0 : line.MainDays,
                        VacationDateStart = line.VacationBeginDate.Value,
                        VacationDateEnd = line.VacationEndDate.Value,
                        WorkPeriodStart = line.WorkBeginDate ?? line.VacationBeginDate.Value,
                        WorkPeriodEnd = line.WorkEndDate ?? line.VacationBeginDate.Value,
                        ReasonDocumentNumber = order.OrderInfo.Prefix + order.OrderInfo.NumberWithoutPrefix,
                        ReasonDocumentDate = order.OrderInfo.Date
                    });
                }
                var bonus = order as DtoWorkerBonusOrder;
                if (bonus != null)
                    card.Bonuses.Add(new DtoWorkerBonus
                    {
                        BonusType = bonus.BonusType, BonusMotiv = bonus.Motiv, BonusReason = bonus.Reason,
                        BonusSumm = bonus.BonusSumList.Values.Single(l => l.WorkerId == worker.Id).Sum, CreatedByOrder = true
                    });
                var attestation = order as DtoAttestationOrder;
                if (attestation != null)
                {
                    var rating = attestation.DtoAttestationOrderGrids.Values.Single(l => l.WorkerId == worker.Id).WorkerRating;
                    card.Attestations.Add(new DtoAttestation
                    {
                        AttestationDate = attestation.AttestationDate, Rating = rating, CreatedByOrder = true,
                        AttestationDecision = attestation.QualificationType == null ? null : attestation.QualificationType.Text,
                        Reason = new AttestationReason(attestation.ReasonNumber, attestation.ReasonDate, null)
                    });
                    foreach (var stavka in WorkerService.OpenStavks(worker.Id, Data.Now))
                    {
                        stavka.Rating = rating;
                        stavka.Qualification = attestation.QualificationType;
                    }
                }
                card.Orders.Add(ServerData.Copy(order.OrderInfo));
            }
        }

        public void SaveEditedOrder(DtoBaseOrder order)
        {
            var index = Data.Orders.FindIndex(o => o.Id == order.Id);
            Data.Orders[index] = ServerData.Copy(order);
        }

        public ErrorList CanEdit(DtoBaseOrder order)
        {
            var errors = new ErrorList();
            if (order.OrderInfo.IsCanceled)
                errors.AddError("Приказ отменён");
            return errors;
        }

        /// <summary>
        /// The student orders the stand-in makes.
        /// </summary>
        public IList<OrderType> GetAviableStudentOrders(IList<IHasId> students)
        {
            // Enter old is for pupils out of the OU, the others for the OU's pupils.
            var outside = students.Any(s => Data.Students.Single(r => r.Student.Id == s.Id).OuId != Data.OuId);
            return OrderCategory.StudentOrders.Where(OrderClasses.ContainsKey).Where(t => (t == OrderType.EnterOldOrder) == outside).ToList();
        }

        public IList<DtoOrderInfo> GetOrderListByPeriod(DateTime beginDate, DateTime endDate)
        {
            return OuOrders.Where(o => o.OrderInfo.Date >= beginDate && o.OrderInfo.Date <= endDate)
                .Select(o => ServerData.Copy(o.OrderInfo)).ToList();
        }

        /// <summary>
        /// The pad's groups: student, worker and other orders, each with the types the stand-in makes
        /// (a cancel order is made from the order list, for the order it cancels).
        /// </summary>
        public IList<DtoOrderGroup> GetOrderGroups()
        {
            var types = new DictionaryService().GetEnum<OrderType, OrderTypeEx>();
            Func<IList<OrderType>, IList<OrderTypeEx>> texts = list => list.Where(types.ContainsKey).Where(OrderClasses.ContainsKey)
                .Where(t => t != OrderType.OrderCancelOrder).Select(t => types[t]).ToList();
            return new List<DtoOrderGroup>
            {
                new DtoOrderGroup("Приказы по ученикам", OrderGroupType.StudentOrders) { OrderTypes = texts(OrderCategory.StudentOrders) },
                new DtoOrderGroup("Приказы по сотрудникам", OrderGroupType.WorkerOrders) { OrderTypes = texts(OrderCategory.WorkerOrders) },
                new DtoOrderGroup("Остальные", OrderGroupType.OtherOrders) { OrderTypes = texts(OrderCategory.OtherOrders) },
            };
        }

        public IList<DtoOrderStudent> GetDtoStudentForPad(IList<IHasId> ids)
        {
            return ids.Select(id => OrderStudent(Data.Students.Single(s => s.Student.Id == id.Id))).ToList();
        }

        /// <summary>
        /// An assign class order is for pupils without a class, the others for pupils in a class.
        /// </summary>
        public ErrorList CanDoStudentOrder(OrderType? orderType, IList<IHasId> objectList)
        {
            var errors = new ErrorList();
            foreach (var item in objectList)
            {
                var record = Data.Students.Single(s => s.Student.Id == item.Id);
                if (orderType == OrderType.AssignClassOrder && record.SchoolClassId != null)
                    errors.AddError(item.Id, string.Format("{0} уже учится в классе", record.Student.Fio));
                if (orderType == OrderType.EnterOldOrder && record.OuId == Data.OuId)
                    errors.AddError(item.Id, string.Format("{0} уже зачислен в ОУ", record.Student.Fio));
                if ((orderType == OrderType.MoveToParallelClassOrder || orderType == OrderType.MoveToOtherClassOrder) && record.SchoolClassId == null)
                    errors.AddError(item.Id, string.Format("{0} не учится в классе", record.Student.Fio));
            }
            return errors;
        }

        public IList<DtoWorker> GetDtoWorkerForPad(IList<IHasId> ids)
        {
            return ids.Select(id => ServerData.Copy(Data.Workers.Single(w => w.Worker.Id == id.Id).Worker)).ToList();
        }

        public ErrorList CanDoWorkerOrder(OrderType? orderType, IList<IHasId> objectList)
        {
            return new ErrorList();
        }

        /// <summary>
        /// Annulling a cancelled order removes it.
        /// </summary>
        public void AnnulateOrder(long orderId)
        {
            Data.Orders.RemoveAll(o => o.Id == orderId);
        }

        public ErrorList CanCancel(DtoOrderInfo order)
        {
            var errors = new ErrorList();
            if (Data.Orders.Single(o => o.Id == order.Id).OrderInfo.IsCanceled)
                errors.AddError("Приказ уже отменён");
            return errors;
        }

        /// <summary>
        /// One more than the largest number of the prefix in the OU's orders of the date's year.
        /// </summary>
        public string GetNextOrderNumber(string prefix, DateTime orderDate)
        {
            int number;
            var numbers = OuOrders.Where(o => o.OrderInfo.Prefix == prefix && o.OrderInfo.Date.Year == orderDate.Year)
                .Select(o => int.TryParse(o.OrderInfo.NumberWithoutPrefix, out number) ? number : 0);
            return (numbers.DefaultIfEmpty(0).Max() + 1).ToString();
        }

        public ErrorList IsOrderNumberFree(string prefix, string number, DateTime orderDate)
        {
            var errors = new ErrorList();
            if (OuOrders.Any(o => o.OrderInfo.Prefix == prefix && o.OrderInfo.NumberWithoutPrefix == number && o.OrderInfo.Date.Year == orderDate.Year))
                errors.AddError(string.Format("Номер приказа {0}{1} уже занят", prefix, number));
            return errors;
        }

        public void ChangeOrderInfo(DtoOrderInfo dto)
        {
            var order = Data.Orders.Single(o => o.Id == dto.Id);
            order.OrderInfo.NumberWithoutPrefix = dto.NumberWithoutPrefix;
            order.OrderInfo.Signer = dto.Signer;
        }

        /// <summary>
        /// The worker orders the stand-in makes.
        /// </summary>
        public IList<OrderType> GetAviableWorkerOrders(IList<IHasId> workers)
        {
            return OrderCategory.WorkerOrders.Where(OrderClasses.ContainsKey).ToList();
        }
    }
}
