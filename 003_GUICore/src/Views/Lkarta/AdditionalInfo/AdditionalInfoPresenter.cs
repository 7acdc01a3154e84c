/*
 * Edits a student's after-school activity data, which has up to three sections: after basic, full
 * and correction school. A section is shown and collected only when its flag on the loaded DTO is
 * set. Loading first checks read privileges and throws InsufficientPrivilegeException if they are
 * missing. It then fills each enabled section's document and activity lists, creates any missing
 * section object, and sets read-only from write privileges. Validation builds a snapshot from the
 * view, validates it and sets IsDirty by comparing it with the loaded DTO. Save writes the view's
 * sections back into that DTO.
 */
using System.Collections.Generic;
using System.Linq;
using Client;
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudentCard;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using Spring.Validation;
using Spring.Validation.Actions;

namespace GUI.Core.Views.Lkarta.AdditionalInfo
{
    public class AdditionalInfoPresenter : EditableDocument
    {
        private const string title = "Дополнительно";

        private readonly IAdditionalInfoView view;

        // Сервис работы со словарями
        IDictionaryService dictionaryService;

        // Были ли данные от первоначальной загрузки
        private bool isSettingData = false;

        // Валидатор
        private IValidator validator;

        // Полная информация
        DtoAfterSchoolActivities dto;

        public AdditionalInfoPresenter(IAdditionalInfoView view)
            : base(view)
        {
            this.view = view;
        }

        #region Установки

        // Сервис работы со словарями
        public IDictionaryService DictionaryService
        {
            set { dictionaryService = value; }
        }

        // Валидаторы
        public IValidator DtoAfterSchoolActivitiesValidator
        {
            set { validator = value; }
        }
        #endregion

        #region Реализация абстрактных методов
        // Заголовок
        public override string Title
        {
            get { return title; }
        }

        /// <summary>
        /// Runs only outside loading; it also recomputes IsDirty, so the dirty state tracks the
        /// view's current values.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                // The three flags are copied so that the snapshot has the same set of enabled
                // sections as the loaded DTO when the two are compared.
                var dtoInfo = new DtoAfterSchoolActivities
                {
                    IsAfterBasicSchool = dto.IsAfterBasicSchool,
                    IsAfterFullSchool = dto.IsAfterFullSchool,
                    IsAfterCorrectionSchool = dto.IsAfterCorrectionSchool
                };

                CollectInfo(dtoInfo);
                validator.Validate(dtoInfo, errors);

                // Dirty means the loaded DTO and the snapshot differ according to
                // DtoAfterSchoolActivities.Equals.
                IsDirty = !dto.Equals(dtoInfo);
            }

            return errors.IsEmpty;
        }

        /// <summary>
        /// Section flags are read from the loaded dto, not from the argument, and each enabled
        /// section gets a new DtoAfterSchool built from the view. Disabled sections are left as the
        /// argument already had them.
        /// </summary>
        private void CollectInfo(DtoAfterSchoolActivities activities)
        {
            if (dto.IsAfterBasicSchool)
                activities.AfterBasicSchoolActivity = new DtoAfterSchool()
                {
                    AfterSchoolActivity = view.AfterBasicSchoolActivity,
                    GraduatedDocument = view.AfterBasicGraduatedDocument,
                };

            // Only the full-school section carries the medal flag.
            if (dto.IsAfterFullSchool)
                activities.AfterFullSchoolActivity = new DtoAfterSchool()
                {
                    AfterSchoolActivity = view.AfterFullSchoolActivity,
                    GraduatedDocument = view.AfterFullGraduatedDocument ,
                    IsMedalHand = view.AfterFullIsMedalHand
                };

            if (dto.IsAfterCorrectionSchool)
                activities.AfterCorrectionSchoolActivity = new DtoAfterSchool()
                {
                    AfterSchoolActivity = view.AfterCorrSchoolActivity,
                    GraduatedDocument = view.AfterCorrGraduatedDocument
                };
        }

        // Метод принудительного сохранения
        public override object ReallySaveDocument()
        {
            // Validated before the view's values replace the section objects of the loaded DTO.
            Validate(true);

            // Collecting into the loaded dto itself means the returned object is the same instance
            // passed to ReallyLoadDocument.
            CollectInfo(dto);

            // Вернуть DTO
            return dto;
        }

        // Абстрактный метод наполнения вида данными
        protected override void ReallyLoadDocument(object obj)
        {
            KAssert.IsNotNull(obj);
            KAssert.IsNotNull(obj as DtoAfterSchoolActivities);

            dto = (DtoAfterSchoolActivities)obj;

            // Because && binds tighter than ||, access is granted by the general read privilege
            // alone, or by the class-master read privilege when dto.IsClassMaster is true.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(
                    Privilege.StudentCard_SchoolWork_Dop_R) ||
                RemoteHostInfo.Instance.User.HasAnyPrivilege(
                    Privilege.StudentCard_SchoolWork_Dop_R_ClassMaster) && dto.IsClassMaster)
            {
                isSettingData = true;

                // Fetched once and shared by all three sections; each section then filters its own
                // copy.
                IList<AfterSchoolActivityType> activites = dictionaryService.GetStrings<AfterSchoolActivityType>();
                var gradType = dictionaryService.GetEnum<GraduateDocumentType, GraduateDocumentTypeEx>();

                view.ShowAfterBasicSchool = dto.IsAfterBasicSchool;
                if (dto.IsAfterBasicSchool)
                {
                    // An empty section object is created when absent, so the property reads below
                    // and later saves never meet null.
                    dto.AfterBasicSchoolActivity = dto.AfterBasicSchoolActivity ?? new DtoAfterSchool();

                    view.AfterBasicGraguatedDocumentList = FilterVIII(gradType.Where(t => t.AfterBasicSchool));
                    view.AfterBasicGraduatedDocument = dto.AfterBasicSchoolActivity.GraduatedDocument;
                    // Except compares with AfterSchoolActivityType's Equals and GetHashCode. A
                    // newly built instance with this name removes the dictionary entry only if
                    // those compare by content.
                    view.AfterBasicSchoolActivityList = activites.Except(new[] { new AfterSchoolActivityType("Обучается в ВУЗе") }).ToList();
                    view.AfterBasicSchoolActivity = dto.AfterBasicSchoolActivity.AfterSchoolActivity;
                }

                view.ShowAfterFullSchool = dto.IsAfterFullSchool;
                if (dto.IsAfterFullSchool)
                {
                    dto.AfterFullSchoolActivity = dto.AfterFullSchoolActivity ?? new DtoAfterSchool();

                    view.AfterFullGraguatedDocumentList = FilterVIII(gradType.Where(t => t.AfterFullSchool));
                    view.AfterFullGraduatedDocument = dto.AfterFullSchoolActivity.GraduatedDocument;
                    // The full-school list drops two named entries, with the same equality
                    // dependence as above.
                    view.AfterFullSchoolActivityList = activites.Except(new[] { 
                        new AfterSchoolActivityType("Обучается в 10 классе"),
                        new AfterSchoolActivityType("Обучается в вечерней школе")
                        }).ToList();
                    view.AfterFullSchoolActivity = dto.AfterFullSchoolActivity.AfterSchoolActivity;
                    view.AfterFullIsMedalHand = dto.AfterFullSchoolActivity.IsMedalHand;
                }

                view.ShowAfterCorrSchool = dto.IsAfterCorrectionSchool;
                if (dto.IsAfterCorrectionSchool)
                {
                    dto.AfterCorrectionSchoolActivity = dto.AfterCorrectionSchoolActivity ?? new DtoAfterSchool();

                    view.AfterCorrGraguatedDocumentList = FilterVIII(gradType.Where(t => t.AfterCorrSchool));
                    view.AfterCorrGraduatedDocument =
                        dto.AfterCorrectionSchoolActivity.GraduatedDocument;
                    // The correction-school section gets the whole activity list, unfiltered.
                    view.AfterCorrSchoolActivityList = activites;
                    view.AfterCorrSchoolActivity =
                        dto.AfterCorrectionSchoolActivity.AfterSchoolActivity;
                }

                // Read-only unless the user has the general write privilege, or has the
                // class-master write privilege on a class-master card.
                view.ReadOnly = !(RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.StudentCard_SchoolWork_Dop_W) ||
                    (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.StudentCard_SchoolWork_Dop_W_ClassMaster) && dto.IsClassMaster));

                isSettingData = false;
            }
            else
                throw new InsufficientPrivilegeException();
        }

        /// <summary>
        /// Keeps the CorrectionAttestatVIII document type only when dto.IsGraduatedVIII is set. For
        /// example, with the flag false, a list of three types including that key becomes two.
        /// </summary>
        private IList<GraduateDocumentTypeEx> FilterVIII(IEnumerable<GraduateDocumentTypeEx> list)
        {
            return (dto.IsGraduatedVIII ? list : list.Where(t => t.Key != GraduateDocumentType.CorrectionAttestatVIII)).ToList();
        }
        #endregion
    }
}
