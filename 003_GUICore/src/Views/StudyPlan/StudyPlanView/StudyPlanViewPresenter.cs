/*
 * Drives the study plan editor by loading a DtoStudyPlanForClass through StudyPlanService and
 * handing its subject hours rows, and the lessons of all rows flattened into one list, to the
 * view. It then handles view events that add, edit, remove and auto-fill hours and lessons. Each
 * edit handler first checks StudyPlan_Edit, changes the in-memory plan, pushes fresh Hours or
 * Lessons lists back to the view and marks the document dirty; the plan itself is written to the
 * server only in ReallySaveDocument. Lessons are stored in the Lessons list of their
 * DtoSubjectHours, so the lesson grid is always rebuilt from plan.Hours by GetLessons. Student
 * groups made while editing lessons are collected in plan.NewGroups for the save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;
using Contracts.DTO.StudyPlan;
using Contracts.Services;
using Client;
using Spring.WinForms.Events;
using Spring.Validation;
using GUI.Core.Documents;
using VelneLin;
using System.Linq;
using GUI.Core.Services;
using GUI.Core.Services.RefreshFilters;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    public class StudyPlanViewPresenter : EditableDocument
    {
        /// <summary>
        /// Prompt and warning texts passed to view.AskUser: 1 by the fill command when lessons
        /// exist, 2 when filling is blocked by marks, 3 when lessons or hours with marks cannot be
        /// removed, 4 before removing hours that already have lessons, 5 before removing an extern
        /// lesson that has marks.
        /// </summary>
        public static string UserQuestion1 = "В данном учебном плане уже есть занятия, удалить их перед добавлением новых ?";
        public static string UserQuestion2 = "Нельзя удалить часы с занятиями за которые есть оценки";
        public static string UserQuestion3 = "Нельзя удалить занятия за которые есть оценки";
        public static string UserQuestion4 = "На удаляемые часы уже существуют занятия без оценок, всё равно удалить ?";
        public static string UserQuestion5 = "За удаляемое занятие для экстернатников уже выставлены оценки, всё равно удалить ?";
        private readonly IStudyPlanView view;
        private DtoStudyPlanForClass plan;
        private IDictionaryService dictionaryService;

        /// <summary>
        /// True while ReallyLoadDocument fills the view, so DoValidation skips the per-row
        /// validators during loading.
        /// </summary>
        private bool isSettingData;
        /// <summary>
        /// Tracks changes made through the view's own controls; SetInnerIsDirty folds it into the
        /// base IsDirty, and a save clears both.
        /// </summary>
        private bool innerIsDirty;
        
        private string title = "Учебный план";
        private EnumDict<GroupSubject, GroupSubjectEx> groupSubjects;

        public IStudentGroupService StudentGroupService { private get; set; }
        public ISchoolClassService SchoolClassService { private get; set; }
        public IValidator DtoSubjectHoursValidator { private get; set; }
        public IValidator DtoLessonInStudyPlanValidator { private get; set; }
        public IStudyPlanService StudyPlanService { private get; set; }
        public ILessonService LessonService { private get; set; }
        public IViewService ViewService { private get; set; }
        /// <summary>
        /// Setting the dictionary service also caches the group subject dictionary used by the
        /// hours grid column, the selection info text and new hours rows.
        /// </summary>
        public IDictionaryService DictionaryService
        {
            set
            {
                dictionaryService = value;
                groupSubjects = dictionaryService.GetEnum<GroupSubject, GroupSubjectEx>();
            }
        }

        /// <summary>
        /// Subscribes every view event to its handler; plan stays null until ReallyLoadDocument
        /// runs, and the handlers dereference it.
        /// </summary>
        public StudyPlanViewPresenter(IStudyPlanView view):base(view)
        {
            this.view = view;
            view.AddHoursEvent += view_AddHoursEvent;
            view.AddLessonEvent += view_AddLessonEvent;
            view.AddExternLessonEvent += view_AddExternLessonEvent;
            view.EditLessonEvent += view_EditLessonEvent;
            view.FillLessonsEvent += view_FillLessonsEvent;
            view.RemoveHoursEvent += view_RemoveHoursEvent;
            view.RemoveLessonEvent += view_RemoveLessonEvent;
            view.HoursSelectedEvent += view_HoursSelectedEvent;
            view.HoursChangedEvent += view_HoursChangedEvent;
        }

        //после правки часов необходимо пересчитать суммы и проверить что всё корректно
        private void view_HoursChangedEvent(object sender, EventArgs e)
        {
            // Sums are recalculated before validation so the info lines match the edited values,
            // and the document is marked dirty in between.
            CalcPlanInfo();
            SetInnerIsDirty(true);
            Validate(false);
        }

        /// <summary>
        /// Sums HoursSum and HoursOu over all rows and shows them against the plan limits, e.g.
        /// rows with HoursOu 2 and 3 and MaxOuHours 6 give the school load text 5/6; with no rows
        /// both sums are 0.
        /// </summary>
        private void CalcPlanInfo()
        {
            double sumPlan = 0;
            double sumOu = 0;
            foreach (var subjectHours in plan.Hours)
            {
                sumPlan += subjectHours.HoursSum;
                sumOu += subjectHours.HoursOu;
            }
            
            view.LessonInfo1 = string.Format("Школьная нагрузка: {0}/{1}", sumOu, plan.MaxOuHours);
            view.LessonInfo2 = string.Format("Общая нагрузка: {0}/{1}", sumPlan, plan.MaxHours);
        }
        
        //при выделении часов внизу отобразить информацию
        private void view_HoursSelectedEvent(object sender, EventArgs<DtoSubjectHours> e)
        {
            // A row with no subject area set shows an empty area name.
            string hoursInfo = String.Format("Предметная область {0}, Общая нагрузка: Федеральный компонент {1}/{2}, Региональный компонент {3}/{4}, Школьный компонент {5}",
                e.Data.GroupSubject != null ? groupSubjects[e.Data.GroupSubject.Value].Text : string.Empty, e.Data.HoursFederal, e.Data.MaxFederalHours, e.Data.HoursRegional, e.Data.MaxRegionalHours, e.Data.HoursOu);
            view.HoursInfo = hoursInfo;
        }

        /// <summary>
        /// Id -1 marks a lesson not yet saved, which is removed without asking the server. A saved
        /// lesson with marks is removed only if it is an extern lesson and either
        /// ExternLessonHasMarks is false or the user confirms UserQuestion5; other lessons with
        /// marks are kept and UserQuestion3 is shown. Without the edit privilege nothing happens.
        /// </summary>
        private void view_RemoveLessonEvent(object sender, EventArgs<DtoLessonInStudyPlan> e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(new[] { Privilege.StudyPlan_Edit }))
            {
                if (e.Data.Id == -1 || !(LessonService.LessonHasMarks(e.Data.Id)))
                {
                    // Taking the lesson out of its owning row's list is what deletes it; the view
                    // list is then rebuilt from plan.Hours.
                    e.Data.SubjectHours.Lessons.Remove(e.Data);
                    view.Lessons = GetLessons();
                    SetInnerIsDirty(true);

                }
                else
                {
                    if (e.Data.LessonType == LessonType.Extern)
                    {
                        if (!LessonService.ExternLessonHasMarks(e.Data.Id) || view.AskUser(UserQuestion5, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                        {
                            e.Data.SubjectHours.Lessons.Remove(e.Data);
                            view.Lessons = GetLessons();
                            SetInnerIsDirty(true);
                        }
                    }
                    else
                        view.AskUser(UserQuestion3, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// A row may be removed if its Id is -1 or the server reports no marks for it; if it has
        /// stored or in-memory lessons, the user must confirm UserQuestion4 first. Its lessons go
        /// with it, since they live in its Lessons list, so both grids are refreshed.
        /// </summary>
        private void view_RemoveHoursEvent(object sender, EventArgs<DtoSubjectHours> e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(new[] { Privilege.StudyPlan_Edit }))
            {
                if (e.Data.Id == -1 || (e.Data.Id != -1 && !(LessonService.SubjectHoursHasMarks(e.Data.Id))))
                {
                    bool hasLessons = SubjectHoursHasLessons(e.Data);
                    if (!hasLessons || view.AskUser(UserQuestion4, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        plan.Hours.Remove(e.Data);
                        view.Hours = plan.Hours;
                        view.Lessons = GetLessons();
                        SetInnerIsDirty(true);
                    }
                }
                else
                    view.AskUser(UserQuestion3, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// True if the server reports lessons for this Id, or if any in-memory lesson of the row
        /// points back at it; the second check also covers unsaved rows with Id -1.
        /// </summary>
        private bool SubjectHoursHasLessons(DtoSubjectHours subjectHours)
        {
            return LessonService.SubjectHoursHasLessons(subjectHours.Id) ||
                subjectHours.Lessons.Any(lesson => lesson.SubjectHours == subjectHours);
        }

        //Кнопка "Заполнить занятия"
        private void view_FillLessonsEvent(object sender, EventArgs e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(new[] { Privilege.StudyPlan_Edit }))
            {
                // With no hours rows there is nothing to fill, and the document is not marked
                // dirty.
                if (plan.Hours.Count == 0)
                    return;

                //если в плане есть занятия, необходимо или отменить заполнение, или их удалить
                if (LessonService.StudyPlanHasLessons(plan.Id) || GetLessonsCount() > 0)
                {
                    // Yes clears the existing lessons unless the plan has marks, No keeps them and
                    // adds the new lessons beside them, Cancel ends the command.
                    DialogResult dialogResult = view.AskUser(UserQuestion1, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    switch (dialogResult)
                    {
                        case DialogResult.No:
                            break;
                        case DialogResult.Yes:

                            if (LessonService.StudyPlanHasMarks(plan.Id))
                            {
                                view.AskUser(UserQuestion2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            else
                                ClearLessons();
                            break;

                        case DialogResult.Cancel:
                            return;
                    }
                }

                // The document is marked dirty before Fill, whatever result the class selection
                // dialog returns.
                SetInnerIsDirty(true);
                Fill();
            }
        }

        /// <summary>
        /// Counts in-memory lessons across all rows, which catches lessons not yet saved; rows with
        /// 2 and 3 lessons give 5.
        /// </summary>
        private long GetLessonsCount()
        {
            return plan.Hours.Sum(t => t.Lessons.Count);
        }

        //удалить все занятия из всех часов в плане
        private void ClearLessons()
        {
            // Clears only the in-memory lists; stored lessons are dropped when the plan is saved.
            foreach (DtoSubjectHours subjectHours in plan.Hours)
            {
                subjectHours.Lessons.Clear();
            }
        }
        
        //Автозаполнение занятий в соответствии с нагрузкой
        private void Fill()
        {
            // The class list is given to the SelectClassesView dialog, and after OK the loop below
            // runs over that same list object.
            IList<DtoSchoolClass> classes = SchoolClassService.GetSchoolClasses(plan.ClassType);
            //выбираем классы, за которые будут заполняться занятия
            if (ViewService.ShowModal("SelectClassesView", classes, "Выбор классов") == DialogResult.OK)
            {
                // One lesson per row and class: 3 rows and 2 classes add 6 lessons. Each takes the
                // first subject in the row's subject area and the default group of its class.
                foreach (DtoSubjectHours subjectHours in plan.Hours)
                {
                    foreach (DtoSchoolClass schoolClass in classes)
                    {
                        DtoLessonInStudyPlan lesson = new DtoLessonInStudyPlan
                        {
                            Tariff = true,
                            LessonType = LessonType.ExternBase,
                            Subject = dictionaryService.GetSubjectList(subjectHours.GroupSubject)[0],
                            SubjectHours = subjectHours,
                            Groups = new List<DtoStudentGroup> { StudentGroupService.GetDefault(schoolClass.SchoolClassId) }//занятие создаем вместе с созданием группы для школы параллели + класса
                        };

                        lesson.SubjectHours.Lessons.Add(lesson);//добавляем в нагрузку
                    }
                }
                view.Lessons = GetLessons();
            }
        }

        /// <summary>
        /// The dialog edits the lesson in place, so the lesson list is refreshed and the document
        /// marked dirty whether or not it is confirmed; groups it created are merged into
        /// plan.NewGroups only on OK. Extern lessons open the extern editor.
        /// </summary>
        private void view_EditLessonEvent(object sender, EventArgs<DtoLessonInStudyPlan> e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(new[] { Privilege.StudyPlan_Edit }))
            {
                // Gives the dialog the plan's rows to pick from and shares the plan's list of new
                // groups.
                e.Data.AvailableSubjectHours = plan.Hours;
                e.Data.CreatedGroups = plan.NewGroups;
                string viewName = e.Data.LessonType == LessonType.Extern ?
                    "EditExternLessonView" : "EditLessonView";
                if (ViewService.ShowModal(viewName, e.Data, "Редактирование занятия") == DialogResult.OK)
                {
                    addNewGroups(e.Data);
                }
                view.Lessons = GetLessons();
                SetInnerIsDirty(true);
            }
        }

        /// <summary>
        /// Builds an empty lesson sharing the plan's rows and new-groups list; on OK it is added to
        /// the Lessons of the SubjectHours picked in the dialog.
        /// </summary>
        private void view_AddLessonEvent(object sender, EventArgs e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(new[] { Privilege.StudyPlan_Edit }))
            {
                DtoLessonInStudyPlan lesson = new DtoLessonInStudyPlan
                {
                    CreatedGroups = plan.NewGroups,
                    Tariff = true,
                    AvailableSubjectHours = plan.Hours
                };
                if (ViewService.ShowModal("EditLessonView", lesson, "Создание занятия") == DialogResult.OK)
                {
                    addNewGroups(lesson);
                    lesson.SubjectHours.Lessons.Add(lesson);
                    view.Lessons = GetLessons();
                    SetInnerIsDirty(true);
                }
            }
        }
        
        /// <summary>
        /// Extern lessons start untariffed, without a profile, with the plan's class type and an
        /// empty student list; on OK they are attached to the chosen row like ordinary lessons.
        /// </summary>
        private void view_AddExternLessonEvent(object sender, EventArgs e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(new[] { Privilege.StudyPlan_Edit }))
            {
                DtoExternLesson externLesson = new DtoExternLesson
                {
                    CreatedGroups = plan.NewGroups,
                    Tariff = false,
                    AvailableSubjectHours = plan.Hours,
                    AdvancedLearning = false,
                    LessonType = LessonType.Extern,
                    Profile = null,
                    ClassType = plan.ClassType,
                    Students = new List<DtoStudentInLesson>()
                };
                if (ViewService.ShowModal("EditExternLessonView", externLesson, "Создание занятия для экстерната") == DialogResult.OK)
                {
                    externLesson.SubjectHours.Lessons.Add(externLesson);
                    view.Lessons = GetLessons();
                    SetInnerIsDirty(true);
                }
            }
        }

        //добавить новые группы в список новых групп данного плана, т.к. при записи плана эти группы нужно создать
        private void addNewGroups(DtoLessonInStudyPlan dto)
        {
            // Adds each of the lesson's CreatedGroups not yet in plan.NewGroups, so no group is
            // listed twice. When CreatedGroups is still the plan.NewGroups list itself, every
            // group is already there and nothing is added.
            foreach (DtoStudentGroup group in dto.CreatedGroups)
            {
                if (!(plan.NewGroups.Contains(group)))
                    plan.NewGroups.Add(group);
            }
        }

        private void view_AddHoursEvent(object sender, EventArgs e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(new[] { Privilege.StudyPlan_Edit }))
            {
                // The new row gets the cached subject dictionary and the plan's class type for the
                // dialog.
                DtoSubjectHours subjectHours = new DtoSubjectHours{GroupSubjects = groupSubjects, ClassType = plan.ClassType};
                if (ViewService.ShowModal("AddSubjectHoursView", subjectHours, "Создание нагрузки") == DialogResult.OK)
                {
                    // Federal and regional limits are fetched only when a subject area was chosen;
                    // otherwise the row is added without them.
                    if (subjectHours.GroupSubject != null)
                    {
                        subjectHours.MaxFederalHours = StudyPlanService.GetFederalHours(plan.Id, (GroupSubject)subjectHours.GroupSubject);
                        subjectHours.MaxRegionalHours = StudyPlanService.GetRegionalHours(plan.Id, (GroupSubject)subjectHours.GroupSubject);
                    }

                    plan.Hours.Add(subjectHours);
                    view.Hours = plan.Hours;
                    SetInnerIsDirty(true);
                }
            }
        }

        //при изменении контрола View изменились влияющие на обработку страницы данные
        private void SetInnerIsDirty(Boolean value)
        {
            // IsDirty only ever rises here: passing false clears innerIsDirty but leaves IsDirty
            // as it was.
            innerIsDirty = value;
            IsDirty = IsDirty || innerIsDirty;
        }

        //Проверка корректности введения учебного плана
        protected override bool DoValidation(ValidationErrors errors)
        {
            // During loading the per-row validators are skipped and only the passed errors
            // collection decides the result.
            if (!isSettingData)
            {
                bool hoursIsNotValid = false;
                bool lessonIsNotValid = false;

                // Every row and lesson is validated into its own error collection and shown on its
                // grid row; checking continues after a failure, so all bad rows get marked.
                foreach (DtoSubjectHours subjectHours in plan.Hours)
                {
                    ValidationErrors subjectHoursErrors = new ValidationErrors();
                    hoursIsNotValid |= !DtoSubjectHoursValidator.Validate(subjectHours, subjectHoursErrors);
                    view.SetHoursError(subjectHours, subjectHoursErrors);

                    foreach (DtoLessonInStudyPlan lesson in subjectHours.Lessons)
                    {
                        ValidationErrors validationErrors = new ValidationErrors();
                        lessonIsNotValid |= !DtoLessonInStudyPlanValidator.Validate(lesson, validationErrors);
                        view.SetLessonsError(lesson, validationErrors);
                    }
                }
                return !(hoursIsNotValid || lessonIsNotValid);
            }
            
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            // The save runs only for users holding both StudyPlan_Add and StudyPlan_Edit;
            // otherwise the plan is returned as it is and stays dirty.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(new[] { Privilege.StudyPlan_Add }))
            {
                if (RemoteHostInfo.Instance.User.HasAnyPrivilege(new[] { Privilege.StudyPlan_Edit }))
                {
                    // Save returns the new version, which is stored on the plan before the dirty
                    // flags are cleared and the document is reloaded.
                    plan.Version = StudyPlanService.Save(plan);
                    innerIsDirty = false;
                    IsDirty = false;
                    ReloadDocument();
                    // A filter that returns true for every view it is given asks ViewService to
                    // refresh all of them.
                    ViewService.RefreshByFilters(new CustomRefreshFilter(delegate { return true; }));
                }
            }
            return plan;
        }

        public override string Title
        {
            get { return title; }
        }

        /// <summary>
        /// obj must be a boxed long plan id; the document title becomes the plan's Text.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
            isSettingData = true;
            plan = StudyPlanService.GetStudyPlanForClass((long)obj);
            title = plan.Text;

            // For users without the edit privilege this value is true and is passed as the third
            // argument of the three hour columns.
            bool hideColumn = !(RemoteHostInfo.Instance.User.HasAnyPrivilege(new[] { Privilege.StudyPlan_Edit }));
            view.HoursStyle = new ClassDisplayStyle(
                new FieldDefinition("GroupSubject","Предметная область",true, CellStyle.Dictionary, () => groupSubjects, "Key", "Text"),
                new FieldDefinition("HoursFederal","Федеральные часы",hideColumn),
                new FieldDefinition("HoursRegional","Региональные часы",hideColumn),
                new FieldDefinition("HoursOu","Школьные часы",hideColumn));


            // Lesson columns mix text specs that name a colorer type by assembly-qualified name
            // with FieldDefinitions whose dictionaries come from the delegates below.
            view.LessonsStyle = new ClassDisplayStyle(
                    "Subject.Subject:Caption=Предмет;Color=GUI.Core.Views.StudyPlan.StudyPlanView.LessonTarifficationColorer, GUI.Core",
                    "TeacherText:Caption=Учитель;Color=GUI.Core.Views.StudyPlan.StudyPlanView.LessonTarifficationColorer, GUI.Core",
                    "GroupsText:Caption=Группы;Color=GUI.Core.Views.StudyPlan.StudyPlanView.LessonTarifficationColorer, GUI.Core",
                    new FieldDefinition("LessonType","Тип занятия",true, CellStyle.Dictionary, LessonTypeDictionarySourceDelegate, "Key", "Text"),
                    "HoursText:Caption=Часы;Color=GUI.Core.Views.StudyPlan.StudyPlanView.LessonTarifficationColorer, GUI.Core",
                    "AdvancedLearning:Caption=Углубленно;bool=да,;Color=GUI.Core.Views.StudyPlan.StudyPlanView.LessonTarifficationColorer, GUI.Core",
                    new FieldDefinition("Profile","Профиль",true, CellStyle.Dictionary, AdvLearningTypeDictionarySourceDelegate, "Key", "Text"));

            // Each row and each lesson's owning row receive the cached subject dictionary, as new
            // rows do in view_AddHoursEvent.
            foreach (DtoSubjectHours subjectHours in plan.Hours)
            {
                subjectHours.GroupSubjects = groupSubjects;
                foreach (DtoLessonInStudyPlan lesson in subjectHours.Lessons)
                {
                    lesson.SubjectHours.GroupSubjects = groupSubjects;
                }
            }
            view.Hours = plan.Hours;
            view.Lessons = GetLessons();
            CalcPlanInfo();
            // Cleared only after the view is filled, so any validation triggered by these updates
            // skips the per-row checks.
            isSettingData = false;
        }

        /// <summary>
        /// Flattens the lessons of all rows in row order into a new list, so the view never holds a
        /// row's own Lessons list.
        /// </summary>
        private IList<DtoLessonInStudyPlan> GetLessons()
        {
            List<DtoLessonInStudyPlan> result = new List<DtoLessonInStudyPlan>();
            foreach (DtoSubjectHours subjectHours in plan.Hours)
            {
                result.AddRange(subjectHours.Lessons);
            }
            return result;
        }

        private IEnumerable AdvLearningTypeDictionarySourceDelegate()
        {
            return dictionaryService.GetEnum<AdvancedLearningType, AdvancedLearningTypeEx>();
        }

        private IEnumerable LessonTypeDictionarySourceDelegate()
        {
            return dictionaryService.GetEnum<LessonType, LessonTypeEx>();
        }

    }
}
