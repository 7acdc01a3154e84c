/*
 * Drives the school-class properties form: it fills the view from a loaded
 * DtoSchoolClassProperties, checks the user's edits, and builds a new DTO from the view on save.
 * ReallyLoadDocument fills the shared fields classMasterWrappers, workers and enumList, which the
 * later validation and collect steps read back. The class-master choice list mixes two kinds of
 * entries: positive ids are workers, and zero or negative ids are negated ClassMasterType keys
 * that stand for "no specific teacher" states. A flag set during loading stops validation from
 * marking the document dirty or prompting while the view is being filled.
 */
using System.Collections.Generic;
using System.Linq;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.SchoolClass
{
    public class SchoolClassPropertiesViewPresenter : EditableDocument
    {
        private const string title = "Свойства";
        private readonly ISchoolClassPropertiesView view;
        private OuClass ouClass;
        private DtoSchoolClassProperties loaded;
        private bool isSettingData;
        /// <summary>
        /// The class master accepted so far; validation compares the current choice with it so the
        /// "already a class master" prompt appears only when the choice changes.
        /// </summary>
        private ClassMasterWrapper oldClassMaster;
        private List<ClassMasterWrapper> classMasterWrappers;
        private IList<DtoWorker> workers;
        private IList<ClassMasterTypeEx> enumList;

        public IValidator SchoolClassPropertiesValidator { private get; set; }

        public ISchoolClassService SchoolClassService { private get; set; }

        public IContextService ContextService { private get; set; }

        public IWorkerService WorkerService { private get; set; }

        public IDictionaryService DictionaryService { private get; set; }

        public SchoolClassPropertiesViewPresenter(ISchoolClassPropertiesView view) : base(view)
        {
            this.view = view;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            // While ReallyLoadDocument is filling the view, validation skips the dirty flag, the
            // service lookup and the prompt, and only reports whether errors is still empty.
            if (!isSettingData)
            {
                IsDirty = true;

                // Looks up the classes in the current study plan that the chosen entry already
                // leads; with nothing chosen the list is empty and no prompt can follow.
                IList<DtoSchoolClass> existingSchoolClasses = view.ClassMaster == null
                    ? new List<DtoSchoolClass>()
                    : SchoolClassService.GetClassesByClassMaster(view.ClassMaster.Id, ContextService.StudyPlanId);
                string classes = string.Join(" ",  existingSchoolClasses.Select(sc=>sc.Title).ToArray());
                // The prompt needs both classes led elsewhere and a choice that differs from the
                // accepted one. Cancel puts back the accepted choice, and any other answer makes
                // the new choice the accepted one so it is not asked about again.
                if(existingSchoolClasses.Count() > 0 && (oldClassMaster == null || oldClassMaster.Id != view.ClassMaster.Id))
                    if (view.ShowMessageBox(string.Format("'{0}'уже является классным руководителем в {1}", view.ClassMaster.Text, classes), "Установить классным руководителем?") == System.Windows.Forms.DialogResult.Cancel)
                    {
                        view.ClassMaster = oldClassMaster;
                    }
                    else
                    {
                        oldClassMaster = view.ClassMaster;
                    }

                // Validation runs on a DTO built fresh from the current view state, after any
                // revert made by the prompt.
                return SchoolClassPropertiesValidator.Validate(collectInfo(), errors);
            }
            return errors.IsEmpty;
        }

        /// <summary>
        /// Validates first, then hands back a new DTO read from the view as the saved document.
        /// </summary>
        public override object ReallySaveDocument()
        {
            Validate(true);
            return collectInfo();
        }

        private DtoSchoolClassProperties collectInfo()
        {
            return new DtoSchoolClassProperties
            {
                ClassMaster = GetClassMasterForDto(),
                ClassMasterType = GetClassMasterTypeForDto(),
                CorrectionClassType = view.CorrectionClassType,
                EducationFormType = view.EducationFormType,
                IsCompensatoryClass = view.IsCompensatoryClass,
                IsCorrectionClass = view.IsCorrectionClass,
                Language = view.Language,
                SmenaType = view.SmenaType,
                OuClass = ouClass,
                StudyPeriodType = view.StudyPeriodType
            };
        }

        private ClassMasterType GetClassMasterTypeForDto()
        {
            // With no teacher among the choices, the loaded one is kept.
            if (view.ClassMaster == null)
                return loaded.ClassMasterType;
            var classMasterType = ClassMasterType.Exist;
            // Zero or negative ids are placeholder entries. The key is recovered by negating the
            // id: an entry built from key 2 has id -2, and -2 * -1 = 2 matches that key. If no key
            // matches, the result stays Exist.
            if (view.ClassMaster.Id <= 0)
            {
                foreach (var classMasterTypeEx in enumList)
                {
                    if ((long)classMasterTypeEx.Key == view.ClassMaster.Id * -1)
                    {
                        classMasterType = classMasterTypeEx.Key;
                        break;
                    }
                }
            }
            return classMasterType;
        }

        private DtoWorker GetClassMasterForDto()
        {
            // With nothing chosen, the loaded class master is kept, as with the type.
            if (view.ClassMaster == null)
                return loaded.ClassMaster;
            if (view.ClassMaster.Id > 0)
            {
                // A positive id is looked up in the cached workers list; placeholder ids give
                // null, meaning no worker.
                return workers.FirstOrDefault(w => w.Id == view.ClassMaster.Id);
            }
            return null;
        }

        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Raised for the whole fill so validation triggered by the view setters does nothing;
            // it is cleared before the baseline class master is recorded.
            isSettingData = true;

            var dto = (DtoSchoolClassProperties)obj;
            loaded = dto;
            // The choice list has to be built before the selection, because GetClassMasterForView
            // searches the classMasterWrappers it creates.
            view.ClassMasterList = GetClassMastersList(dto);
            view.ClassMaster = GetClassMasterForView(dto);

            view.CorrectionClassTypeList = DictionaryService.GetEnum<CorrectionClassType, CorrectionClassTypeEx>();
            view.CorrectionClassType = dto.CorrectionClassType;

            view.EducationFormTypeList =
                DictionaryService.GetEnum<EducationFormType, EducationFormTypeEx>();
            view.StudyPeriodTypeList = DictionaryService.GetEnum<StudyPeriodType, StudyPeriodTypeEx>();
            view.StudyPeriodType = dto.StudyPeriodType;
            view.EducationFormType = dto.EducationFormType;
            view.IsCompensatoryClass = dto.IsCompensatoryClass;
            view.IsCorrectionClass = dto.IsCorrectionClass;

            view.LanguageList = DictionaryService.GetStrings<LanguageType>();
            view.Language = dto.Language;

            view.SmenaTypeList = DictionaryService.GetEnum<SmenaType, SmenaTypeEx>();
            view.SmenaType = dto.SmenaType;
            ouClass = dto.OuClass;

            // The form is read-only only when the user lacks the edit privilege and the DTO is not
            // in class-master mode.
            view.ReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.DOCUMENTS_EVENTS_SCHOOL_CLASSES_EDIT) &&
                            !dto.IsClassMasterMode;

            isSettingData = false;
            oldClassMaster = view.ClassMaster;
        }

        private ClassMasterWrapper GetClassMasterForView(DtoSchoolClassProperties dto)
        {
            long id;
            // Exist maps to the worker's WorkerId. Any other type maps to its negated key,
            // matching the placeholder ids in the choice list. If the id is not in the list, the
            // selection is null.
            if (dto.ClassMasterType == ClassMasterType.Exist)
            {
                KAssert.IsNotNull(dto.ClassMaster);
                id = dto.ClassMaster.WorkerId;
            }
            else
            {
                id = (int)dto.ClassMasterType * -1;
            }
            return classMasterWrappers.FirstOrDefault(w => w.Id == id);
        }

        /// <summary>
        /// Builds one placeholder entry per ClassMasterType except Exist, followed by one entry per
        /// worker labelled "short name (tabel number)". It also caches enumList and workers for the
        /// collect step.
        /// </summary>
        private IList<ClassMasterWrapper> GetClassMastersList(DtoSchoolClassProperties dto)
        {
            try
            {
                classMasterWrappers = new List<ClassMasterWrapper>();
                enumList = DictionaryService.GetEnum<ClassMasterType, ClassMasterTypeEx>();
                foreach (var t in enumList.Where(t => t.Key != ClassMasterType.Exist))
                {
                    classMasterWrappers.Add(new ClassMasterWrapper((int)t.Key * -1, t.Text));
                }
                workers = WorkerService.GetWorkers();
                foreach (var dtoWorker in workers)
                {
                    classMasterWrappers.Add(new ClassMasterWrapper(dtoWorker.WorkerId, string.Format("{0} ({1})", dtoWorker.Fio.ShortFio, dtoWorker.TabelNumber)));
                }
            }
            catch (InsufficientPrivilegeException)
            {
                // If the user may not list workers, the list is left with whatever was added
                // before the exception. In class-master mode, the loaded class master is added as
                // the only worker, and workers is replaced by a one-item list so the save lookup
                // can still find it.
                if (dto.IsClassMasterMode && dto.ClassMaster != null)
                {
                    classMasterWrappers.Add(new ClassMasterWrapper(dto.ClassMaster.WorkerId,
                                                                   string.Format("{0} ({1})",
                                                                                 dto.ClassMaster.Fio.ShortFio,
                                                                                 dto.ClassMaster.TabelNumber)));
                    workers = new List<DtoWorker> {new DtoWorker(dto.ClassMaster.WorkerId, dto.ClassMaster.Fio, dto.ClassMaster.TabelNumber)};
                }
            }
            return classMasterWrappers;
        }
    }

    /// <summary>
    /// An immutable id/label pair for one entry in the class-master choice list; the presenter
    /// decides what a given id means.
    /// </summary>
    public class ClassMasterWrapper
    {
        private readonly long id;
        private readonly string text;

        public long Id
        {
            get { return id; }
        }

        public string Text
        {
            get { return text; }
        }

        public ClassMasterWrapper(long id, string text)
        {
            this.id = id;
            this.text = text;
        }
    }
}
