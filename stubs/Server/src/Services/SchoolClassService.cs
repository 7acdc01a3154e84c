// Stand-in for the application server: SchoolClassService, the classes of the session's OU with
// their pupils, groups, lessons, complects and profile groups. The OU's study plan of a year is
// known by the year's id (the context's StudyPlanId).
// Stand-in for the application server: SchoolClassService.
using System.Linq;
using Contracts;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Profile;
using Contracts.DTO.SchoolClass;
using Contracts.DTO.StudersPad;
using Contracts.DTO.StudyPlan;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class SchoolClassService : ServiceBase, ISchoolClassService
    {
        private static IEnumerable<ServerData.SchoolClassRecord> OuClasses(long studyYearId)
        {
            return Data.SchoolClasses.Where(c => c.OuId == Data.OuId && c.StudyYearId == studyYearId)
                .OrderBy(c => c.SchoolClass.ClassType).ThenBy(c => c.SchoolClass.Letter);
        }

        public static Fio ToFio(string fio)
        {
            var parts = (fio ?? string.Empty).Split(' ');
            return new Fio(parts[0], parts.Length > 1 ? parts[1] : string.Empty, parts.Length > 2 ? parts[2] : string.Empty);
        }

        /// <summary>
        /// A group's name carries its class as a prefix, as "5 Б.весь класс".
        /// </summary>
        public static DtoStudentGroupWithStudents ToGroup(ServerData.StudentGroupRecord group)
        {
            var schoolClass = Data.SchoolClass(group.SchoolClassId).SchoolClass;
            return new DtoStudentGroupWithStudents(group.Id, schoolClass.Number + schoolClass.Letter + "." + group.Name, group.IsDefault,
                schoolClass, Data.GroupStudents(group).Select(s => s.Student).ToList());
        }

        public static DtoStudentGroup ToStudentGroup(ServerData.StudentGroupRecord group)
        {
            return new DtoStudentGroup(group.Id, group.SchoolClassId, ToGroup(group).GroupName, Data.GroupStudents(group).Count());
        }

        /// <summary>
        /// A lesson as the class sees it: its hours come from the plan's subject area, its pupils
        /// are those of its groups in this class.
        /// </summary>
        public static DtoSchoolClassLesson ToClassLesson(DtoLessonInStudyPlan l, long schoolClassId)
        {
            var groups = l.Groups.Select(g => Data.StudentGroup(g.Id)).Where(g => g.SchoolClassId == schoolClassId).ToList();
            var students = groups.SelectMany(g => Data.GroupStudents(g).Select(s => new DtoStudentInLesson(s.Student.Id, ToGroup(g).GroupName, ToFio(s.Student.Fio))))
                .ToList();
            var schoolClass = Data.SchoolClass(schoolClassId).SchoolClass;
            return new DtoSchoolClassLesson(l.Id, l.Subject.Subject, (int)l.SubjectHours.HoursFederal, (int)l.SubjectHours.HoursRegional,
                (int)l.SubjectHours.HoursOu, l.Teacher == null ? null : l.Teacher.Fio, students.Count, l.AdvancedLearning ? "да" : string.Empty,
                l.LessonType ?? LessonType.Lesson, students) {SchoolClassId = schoolClassId, SchoolClassName = schoolClass.Title};
        }

        public IList<DtoSchoolClassPad> GetSchoolClassesForPad(long id, DateTime date)
        {
            return OuClasses(id).Select(c => new DtoSchoolClassPad(c.SchoolClass, Data.ClassStudents(c.SchoolClass.Id).Count())).ToList();
        }

        public IList<DtoClassComplect> GetClassComplectList()
        {
            return Data.ClassComplects.Where(c => c.OuId == Data.OuId).Select(c => new DtoClassComplect(c.Id, c.Name)
                {
                    DtoSchoolClasses = c.ClassIds.Select(id => Data.SchoolClass(id).SchoolClass).ToList()
                }).ToList();
        }

        public IDictionary<ClassType, long> GetExternCountsForPad(long studyPlanId, DateTime date)
        {
            return Data.Externs.Where(e => Data.Students.Any(s => s.Student.Id == e.Key && s.OuId == Data.OuId))
                .GroupBy(e => e.Value).OrderBy(g => g.Key).ToDictionary(g => g.Key, g => (long)g.Count());
        }

        public IList<DtoProfileGroup> GetProfileGroupsForPad(long studyPlanId, DateTime date)
        {
            return Data.ProfileGroups.Where(p => p.OuId == Data.OuId).Select(p =>
                {
                    p.Group.Count = p.StudentIds.Count;
                    return p.Group;
                }).ToList();
        }

        /// <summary>
        /// Null for a class that is not there.
        /// </summary>
        public DtoSchoolClassView GetDtoSchoolClassView(long id)
        {
            var record = Data.SchoolClasses.SingleOrDefault(c => c.SchoolClass.Id == id);
            if (record == null)
                return null;
            var schoolClass = record.SchoolClass;
            var students = Data.ClassStudents(id).ToList();
            var lessons = Data.ClassLessons(id).Select(l => ToClassLesson(l, id)).ToList();
            var education = new DtoSchoolClassEducationLoad(record.MinLoad, record.MaxLoad, new List<DtoStudentEducationLoad>());
            foreach (var student in students)
            {
                // A pupil's lesson hours are the hours of the lessons his groups take.
                var hours = (int)lessons.Where(l => l.StudentLesson.Any(s => s.Id == student.Student.Id))
                    .Sum(l => l.FederalHours + l.RegionHours + l.SchoolHours);
                education.EducationLoads.Add(new DtoStudentEducationLoad(student.Student.Id, student.Student.IxmenexCode, student.Student.Fio,
                    hours, hours, 0, 0, 0, education));
            }
            return new DtoSchoolClassView
            {
                SchoolClassId = id,
                Number = schoolClass.Number,
                Letter = schoolClass.Letter,
                Version = record.Version,
                Properties = record.Properties,
                Students = students.Select(s => s.Student).ToList(),
                StudentsBaseGrid = students.Select(s => new DtoStudentBaseGridItem(s.Student.Id, s.Student.IxmenexCode, ToFio(s.Student.Fio),
                    schoolClass.Title, false, s.Student.BirthDate, false)).ToList(),
                Groups = new DtoSchoolClassGroups
                {
                    SchoolClass = schoolClass,
                    ClassStudents = students.Select(s => s.Student).ToList(),
                    Groups = Data.StudentGroups.Where(g => g.SchoolClassId == id).Select(ToGroup).ToList()
                },
                Lessons = lessons,
                Education = education
            };
        }

        /// <summary>
        /// Keeps the properties, the load range and the groups: a group the card dropped is
        /// removed, a new one (without a stored id) is added.
        /// </summary>
        public long SaveSchoolClass(DtoSchoolClassView dto)
        {
            var record = Data.SchoolClass(dto.SchoolClassId);
            if (dto.Version != record.Version)
                throw new Contracts.Exceptions.ObjectVersionException("Класс изменён другим пользователем");
            record.Properties = dto.Properties;
            record.Properties.IsClassMasterMode = false;
            record.MinLoad = dto.Education.MinLoad;
            record.MaxLoad = dto.Education.MaxLoad;
            var groups = dto.Groups.Groups;
            Data.StudentGroups.RemoveAll(g => g.SchoolClassId == dto.SchoolClassId && groups.All(x => x.Id != g.Id));
            foreach (var group in groups)
            {
                var stored = Data.StudentGroups.SingleOrDefault(g => g.Id == group.Id && group.Id != 0);
                if (stored == null)
                {
                    stored = new ServerData.StudentGroupRecord {Id = Data.NewId(), SchoolClassId = dto.SchoolClassId};
                    Data.StudentGroups.Add(stored);
                }
                stored.Name = group.TextWithoutPrefix;
                stored.IsDefault = group.IsDefault;
                stored.StudentIds = group.Students.Select(s => s.Id).ToList();
            }
            return ++record.Version;
        }

        public IList<DtoSchoolClass> GetClassesByClassMaster(long workerId, long studyPlanId)
        {
            return OuClasses(studyPlanId).Where(c => c.Properties.ClassMaster != null && c.Properties.ClassMaster.WorkerId == workerId)
                .Select(c => c.SchoolClass).ToList();
        }

        /// <summary>
        /// The stand-in's users are no workers, so none is a class master.
        /// </summary>
        public bool IsCurrentUserClassMaster(long schoolClassId)
        {
            return false;
        }

        /// <summary>
        /// The letters of the OU's classes of the current study year, by parallel.
        /// </summary>
        public IDictionary<ClassType, IList<string>> GetExistLettersForParrallels()
        {
            return OuClasses(Data.StudyYear.Id).GroupBy(c => c.SchoolClass.ClassType)
                .ToDictionary(g => g.Key, g => (IList<string>)g.Select(c => c.SchoolClass.Letter).ToList());
        }

        /// <summary>
        /// The class joins the OU in the current study year with its whole-class group, and the UKP
        /// it was given.
        /// </summary>
        public void SaveNewSchoolClass(DtoNewSchoolClass dtoNewSchoolClass)
        {
            AddClass(dtoNewSchoolClass.ClassType.Value, dtoNewSchoolClass.Letter, Data.StudyYear.Id, dtoNewSchoolClass.Properties);
            if (dtoNewSchoolClass.Ukp != null)
                Data.Ukps.Single(u => u.Id == dtoNewSchoolClass.Ukp.Id).ClassIds.Add(Data.SchoolClasses.Last().SchoolClass.Id);
        }

        /// <summary>
        /// The OU's classes of the parallel in the current study year.
        /// </summary>
        public IList<DtoSchoolClass> GetSchoolClasses(ClassType? classType)
        {
            return OuClasses(Data.StudyYear.Id).Where(c => c.SchoolClass.ClassType == classType).Select(c => c.SchoolClass).ToList();
        }

        /// <summary>
        /// The OU's classes of the current study year.
        /// </summary>
        public IList<DtoSchoolClass> GetSchoolClasses()
        {
            return OuClasses(Data.StudyYear.Id).Select(c => c.SchoolClass).ToList();
        }

        /// <summary>
        /// A new complect (id -1) joins the OU.
        /// </summary>
        public void SaveClassComplect(DtoClassComplect dtoClassComplect)
        {
            var record = Data.ClassComplects.SingleOrDefault(c => c.Id == dtoClassComplect.Id);
            if (record == null)
                Data.ClassComplects.Add(record = new ServerData.ClassComplectRecord {Id = Data.NewId(), OuId = Data.OuId});
            record.Name = dtoClassComplect.Name;
            record.ClassIds = dtoClassComplect.DtoSchoolClasses.Select(c => c.Id).ToList();
        }

        public void RemoveClassComplect(long id)
        {
            Data.ClassComplects.RemoveAll(c => c.Id == id);
        }

        /// <summary>
        /// A class already in the complect is refused with a message; none means it joined.
        /// </summary>
        public string AddClassToClassComplect(long schoolClassId, long classComplectId)
        {
            var record = Data.ClassComplects.Single(c => c.Id == classComplectId);
            if (record.ClassIds.Contains(schoolClassId))
                return "Класс уже входит в класс-комплект";
            record.ClassIds.Add(schoolClassId);
            return null;
        }

        /// <summary>
        /// A class with pupils stays (orders were issued for them); false when it stays or is gone.
        /// </summary>
        public bool DeleteSchoolClass(long id)
        {
            if (Data.SchoolClasses.All(c => c.SchoolClass.Id != id) || Data.ClassStudents(id).Any())
                return false;
            Data.SchoolClasses.RemoveAll(c => c.SchoolClass.Id == id);
            Data.StudentGroups.RemoveAll(g => g.SchoolClassId == id);
            return true;
        }

        /// <summary>
        /// A new profile group (id -1) joins the OU with the pupils it was given.
        /// </summary>
        public void SaveProfileGroup(DtoProfileGroup profileGroup)
        {
            var record = Data.ProfileGroups.SingleOrDefault(p => p.Group.Id == profileGroup.Id);
            if (record == null)
            {
                Data.ProfileGroups.Add(record = new ServerData.ProfileGroupRecord {OuId = Data.OuId});
                profileGroup.Id = Data.NewId();
            }
            record.Group = new DtoProfileGroup(profileGroup.Id, profileGroup.ClassType.Value, profileGroup.Text, profileGroup.ProfileType);
            record.StudentIds = profileGroup.Students.Select(s => s.Id).ToList();
        }

        public void RemoveProfileGroup(long profileGroupId)
        {
            Data.ProfileGroups.RemoveAll(p => p.Group.Id == profileGroupId);
        }

        /// <summary>
        /// Whether another profile group of the OU has the name.
        /// </summary>
        public bool IsProfileGroupTextUsed(long profileGroupId, string text)
        {
            return Data.ProfileGroups.Any(p => p.OuId == Data.OuId && p.Group.Id != profileGroupId && p.Group.Text == text);
        }

        /// <summary>
        /// Every parallel with the OU's classes of the study year in it.
        /// </summary>
        public IList<DtoSchoolClassParallel> GetClassStructure(long studyYearId)
        {
            var classes = OuClasses(studyYearId).ToList();
            return Enum.GetValues(typeof(ClassType)).Cast<ClassType>().Select(t =>
                {
                    var parallel = new DtoSchoolClassParallel(new ClassTypeEx(t, Data.EnumText("ClassType", t.ToString())));
                    foreach (var c in classes.Where(c => c.SchoolClass.ClassType == t))
                        parallel.SchoolClasses.Add(new DtoNewSchoolClass {ClassType = t, Letter = c.SchoolClass.Letter});
                    return parallel;
                }).ToList();
        }

        /// <summary>
        /// Adds a class of the OU in the study year, with its whole-class group.
        /// </summary>
        public static void AddClass(ClassType classType, string letter, long studyYearId, DtoSchoolClassProperties properties)
        {
            var schoolClass = new DtoSchoolClass(Data.NewId(), classType, letter ?? string.Empty);
            Data.SchoolClasses.Add(new ServerData.SchoolClassRecord
                {
                    SchoolClass = schoolClass, OuId = Data.OuId, StudyYearId = studyYearId, Properties = properties ?? new DtoSchoolClassProperties()
                });
            Data.StudentGroups.Add(new ServerData.StudentGroupRecord {Id = Data.NewId(), SchoolClassId = schoolClass.Id, Name = "весь класс", IsDefault = true});
        }

        // Members nothing calls yet.
        public IList<DtoSchoolClass> GetSchoolClasses(long studyPlanId, DateTime now) { throw new NotSupportedException(); }
        public DtoSchoolClass GetDtoSchoolClass(long id) { throw new NotSupportedException(); }
        /// <summary>
        /// The OU's classes of the study year the date falls in.
        /// </summary>
        public IList<DtoSchoolClass> GetSchoolClassesByDate(DateTime date)
        {
            var year = Data.StudyYears.FirstOrDefault(y => y.BeginDate <= date && date <= y.EndDate);
            return year == null ? new List<DtoSchoolClass>() : OuClasses(year.Id).Select(c => c.SchoolClass).ToList();
        }
        public long GetClassesAndComplectsCountWithOutCorrByRange(long studyPlanId, ClassType min, ClassType max) { throw new NotSupportedException(); }
        public long GetClassesAndComplectsCountByRange(long studyPlanId, ClassType min, ClassType max) { throw new NotSupportedException(); }
    }
}
