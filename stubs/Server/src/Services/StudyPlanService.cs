// Stand-in for the application server: StudyPlanService, the study plans of the parallels of the
// session's OU, with their hours by subject area and their lessons.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;
using Contracts.DTO.StudyPlan;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Server.Services
{
    public class StudyPlanService : ServiceBase, IStudyPlanService
    {
        private static ServerData.StudyPlanRecord Record(long studyPlanForClassId)
        {
            return Data.StudyPlans.Single(p => p.Plan.Id == studyPlanForClassId);
        }

        public IList<DtoStudyPlanForClassPad> GetStudyPlansForClasses(long studyYearId)
        {
            return Data.StudyPlans.Where(p => p.OuId == Data.OuId && p.StudyYearId == studyYearId).OrderBy(p => p.Plan.ClassType)
                .Select(p => new DtoStudyPlanForClassPad(p.Plan.Id, p.Plan.Text, p.IsFiveDay) {ClassType = p.Plan.ClassType}).ToList();
        }

        /// <summary>
        /// The new plan of the current study year takes the federal plan's subject areas with no
        /// hours yet; a five-day week allows fewer hours.
        /// </summary>
        public void CreateStudyPlanForClass(DtoAddStudyPlan studyPlan)
        {
            var federal = Data.FederalPlans.Single(f => f.Plan.Id == studyPlan.IdFederalPlan);
            var plan = new DtoStudyPlanForClass(Data.NewId())
                {
                    ClassType = studyPlan.ClassType.Value, Text = studyPlan.Name,
                    MaxHours = federal.Hours.Sum(h => h.HoursFederal + h.HoursRegional) + (studyPlan.IsFiveDay ? 0 : 3),
                    MaxOuHours = studyPlan.IsFiveDay ? 2 : 3,
                    Hours = federal.Hours.Select(h => new DtoSubjectHours(Data.NewId(), studyPlan.ClassType, h.GroupSubject, 0, 0, 0)
                        {
                            Lessons = new List<DtoLessonInStudyPlan>(), MaxFederalHours = h.HoursFederal, MaxRegionalHours = h.HoursRegional
                        }).ToList()
                };
            Data.StudyPlans.Add(new ServerData.StudyPlanRecord
                {
                    Plan = plan, OuId = Data.OuId, StudyYearId = Data.StudyYear.Id, IsFiveDay = studyPlan.IsFiveDay, FederalPlanId = federal.Plan.Id
                });
        }

        public DtoStudyPlanForClass GetStudyPlanForClass(long studyPlanForClassId)
        {
            var record = Record(studyPlanForClassId);
            foreach (var hours in record.Plan.Hours)
            {
                hours.MaxFederalHours = GetFederalHours(record.Plan.Id, hours.GroupSubject.Value);
                hours.MaxRegionalHours = GetRegionalHours(record.Plan.Id, hours.GroupSubject.Value);
                foreach (var lesson in hours.Lessons)
                    lesson.Groups = lesson.Groups.Select(g => SchoolClassService.ToStudentGroup(Data.StudentGroup(g.Id))).ToList();
            }
            return record.Plan;
        }

        public double GetFederalHours(long studyPlanForClassId, GroupSubject groupSubject)
        {
            return FederalHours(studyPlanForClassId, groupSubject).Select(h => h.HoursFederal).DefaultIfEmpty(0).First();
        }

        public double GetRegionalHours(long studyPlanForClassId, GroupSubject groupSubject)
        {
            return FederalHours(studyPlanForClassId, groupSubject).Select(h => h.HoursRegional).DefaultIfEmpty(0).First();
        }

        private static IEnumerable<DtoSubjectHours> FederalHours(long studyPlanForClassId, GroupSubject groupSubject)
        {
            var federalPlanId = Record(studyPlanForClassId).FederalPlanId;
            return Data.FederalPlans.Where(f => f.Plan.Id == federalPlanId).SelectMany(f => f.Hours).Where(h => h.GroupSubject == groupSubject);
        }

        /// <summary>
        /// The plan replaces the stored one: new hours and lessons (id -1) get ids, the groups
        /// made in its lesson editor are added to their classes.
        /// </summary>
        public long Save(DtoStudyPlanForClass plan)
        {
            var record = Record(plan.Id);
            if (plan.Version != record.Plan.Version)
                throw new Contracts.Exceptions.ObjectVersionException("Учебный план изменён другим пользователем");
            foreach (var group in plan.NewGroups.Where(g => g.Id <= 0))
                AddGroup(group);
            foreach (var hours in plan.Hours)
            {
                if (hours.Id <= 0)
                    hours.Id = Data.NewId();
                foreach (var lesson in hours.Lessons)
                {
                    if (lesson.Id <= 0)
                        lesson.Id = Data.NewId();
                    lesson.SubjectHours = hours;
                }
            }
            plan.NewGroups.Clear();
            plan.Version = record.Plan.Version + 1;
            record.Plan = plan;
            return plan.Version;
        }

        /// <summary>
        /// The group object is the one the lessons name, so its new id reaches them. Its name came
        /// from the group editor with the class as a prefix.
        /// </summary>
        private static void AddGroup(DtoStudentGroup group)
        {
            group.Id = Data.NewId();
            var name = group.Text.Substring(group.Text.IndexOf('.') + 1);
            Data.StudentGroups.Add(new ServerData.StudentGroupRecord {Id = group.Id, SchoolClassId = group.SchoolClassId, Name = name});
        }

        public DtoLessonInStudyPlan GetLessonInStudyPlan(long lessonId)
        {
            var pair = Data.AllLessons().Single(p => p.Value.Id == lessonId);
            var lesson = pair.Value;
            lesson.AvailableSubjectHours = GetStudyPlanForClass(pair.Key.Plan.Id).Hours;
            lesson.CreatedGroups = new List<DtoStudentGroup>();
            return lesson;
        }

        /// <summary>
        /// The lesson replaces the stored one in the hours it names now.
        /// </summary>
        public long SaveLesson(DtoLessonInStudyPlan dtoLesson)
        {
            foreach (var group in dtoLesson.CreatedGroups.Where(g => g.Id <= 0))
                AddGroup(group);
            foreach (var hours in Data.StudyPlans.SelectMany(p => p.Plan.Hours))
                foreach (var stored in hours.Lessons.Where(l => l.Id == dtoLesson.Id).ToList())
                    hours.Lessons.Remove(stored);
            var target = Data.StudyPlans.SelectMany(p => p.Plan.Hours).Single(h => h.Id == dtoLesson.SubjectHours.Id);
            dtoLesson.SubjectHours = target;
            target.Lessons.Add(dtoLesson);
            return dtoLesson.Id;
        }

        /// <summary>
        /// The copy is a plan of the current study year with the original's name and hours.
        /// </summary>
        public void CopyPlan(long studyPlanForClassId)
        {
            var record = Record(studyPlanForClassId);
            var copy = new DtoStudyPlanForClass(Data.NewId())
                {
                    ClassType = record.Plan.ClassType, Text = record.Plan.Text, MaxHours = record.Plan.MaxHours, MaxOuHours = record.Plan.MaxOuHours,
                    Hours = record.Plan.Hours.Select(h => new DtoSubjectHours(Data.NewId(), h.ClassType, h.GroupSubject, h.HoursFederal, h.HoursRegional, h.HoursOu)
                        {
                            Lessons = new List<DtoLessonInStudyPlan>()
                        }).ToList()
                };
            Data.StudyPlans.Add(new ServerData.StudyPlanRecord
                {
                    Plan = copy, OuId = record.OuId, StudyYearId = Data.StudyYear.Id, IsFiveDay = record.IsFiveDay, FederalPlanId = record.FederalPlanId
                });
        }

        public void RenameStudyPlan(long id, string name)
        {
            Record(id).Plan.Text = name;
        }

        public IList<DtoSubjectHours> GetSubjHoursForPlan(long studyPlanForClassId)
        {
            return Record(studyPlanForClassId).Plan.Hours;
        }

        /// <summary>
        /// The OU's classes of the study year become the structure's: missing ones are added, the
        /// others leave. The year's plan is known by the year's id.
        /// </summary>
        public long CreateStudyPlan(long studyYearId, IList<DtoSchoolClassParallel> schoolClassParallels)
        {
            var wanted = schoolClassParallels.SelectMany(p => p.SchoolClasses).ToList();
            var existing = Data.SchoolClasses.Where(c => c.OuId == Data.OuId && c.StudyYearId == studyYearId).ToList();
            foreach (var gone in existing.Where(c => !wanted.Any(w => w.ClassType == c.SchoolClass.ClassType && w.Letter == c.SchoolClass.Letter)))
            {
                Data.SchoolClasses.Remove(gone);
                Data.StudentGroups.RemoveAll(g => g.SchoolClassId == gone.SchoolClass.Id);
            }
            foreach (var schoolClass in wanted.Where(w => !existing.Any(c => w.ClassType == c.SchoolClass.ClassType && w.Letter == c.SchoolClass.Letter)))
                SchoolClassService.AddClass(schoolClass.ClassType.Value, schoolClass.Letter, studyYearId, null);
            return studyYearId;
        }

        public DtoStudyYear GetStudyYear(int yearNumber)
        {
            return Data.StudyYears.SingleOrDefault(y => y.Number == yearNumber);
        }

        // Members nothing calls yet.
        public IList<DtoStudyPlanForClassPad> GetStudyPlans() { throw new NotSupportedException(); }
        public bool DeleteStudyPlan(long studyPlanForClassId) { throw new NotSupportedException(); }
        public DtoStudyPlan Get(long ouId, long studyYearId) { throw new NotSupportedException(); }
    }
}
