/*
 * Presenter for the vacancy edit dialog. ReallyLoadDocument copies a DtoVacancy into the view,
 * CollectInfo copies the view back into a DTO, and DoValidation runs the injected validator over a
 * scratch copy. ContextService, DictionaryService and VacancyDataValidator are assigned from
 * outside and must be set before loading, saving or validating. Saving writes into the very object
 * that was loaded, so the caller's instance carries the edit.
 */
using System;

using Contracts;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.Services;

using GUI.Core.Documents;

using Spring.Validation;


namespace GUI.Core.Views.Vacancy
{
    public class EditVacancyViewPresenter : EditableDocument
    {
        #region консты

        private const string title = "Добавление вакансии";

        #endregion

        private readonly IEditVacancyView view;

        /// <summary>
        /// The object given to ReallyLoadDocument; ReallySaveDocument fills and returns this same
        /// instance.
        /// </summary>
        private DtoVacancy dtoVacancy;
       
        public IContextService ContextService { private get; set; }

        public IDictionaryService DictionaryService { private get; set; }

        public IValidator VacancyDataValidator { private get; set; }

        public EditVacancyViewPresenter(IEditVacancyView view) : base(view)
        {
            this.view = view;
        }

        #region EditableDocument Members

        /// <summary>
        /// False only while ReallyLoadDocument fills the view, so a validation requested mid-load
        /// skips the validator.
        /// </summary>
        private bool validateEnabled = true;

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (validateEnabled)
            {
                // A fresh local DTO, shadowing the field, so validation never alters the loaded
                // object. When validation is off, only errors already in the collection decide the
                // result.
                DtoVacancy dtoVacancy = new DtoVacancy();
                CollectInfo(dtoVacancy);
                VacancyDataValidator.Validate(dtoVacancy, errors);
            }
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            CollectInfo(dtoVacancy);
            IsDirty = false;
            return dtoVacancy;
        }

        private void CollectInfo(DtoVacancy dto)
        {
            dto.AdvHours = view.AdvHours;
            dto.BaseHours = view.BaseHours;
            dto.FlatType = view.FlatType;
            dto.FloorArea = view.FlatArea;
            dto.Rooms = view.Rooms;
            // OuId comes from the current context, not from the view or the loaded DTO.
            dto.OuId = ContextService.OuId;
            dto.SubjectVacancyType = view.VacancyType;
            DateTime? beginDate = view.BeginDate;
            DateTime? endDate = view.EndDate;
            // Period ends up as new Period(begin, end) exactly when a begin date is set, and null
            // otherwise. For example, with begin empty and end set, a Period is built here and
            // then cleared by the next check.
            if (beginDate.HasValue || endDate.HasValue)
            {
                dto.Period = new Period(beginDate, endDate);
            }
            if (!beginDate.HasValue)
            {
                dto.Period = null;
            }


        }

        public override string Title
        {
            get{ return title;}
        }

        protected override void ReallyLoadDocument(object obj)
        {
            dtoVacancy = (DtoVacancy) obj;
            validateEnabled = false;
            // Lists are assigned before the selected values below, so each selection can match an
            // item of its list.
            view.FlatTypeList = DictionaryService.GetStrings<FlatType>();
            view.VacancyTypeList = DictionaryService.GetStrings<SubjectVacancyType>();
                
            view.AdvHours = dtoVacancy.AdvHours;
            view.BaseHours = dtoVacancy.BaseHours;
            view.FlatType = dtoVacancy.FlatType;
            view.FlatArea = dtoVacancy.FloorArea;
            view.Rooms = dtoVacancy.Rooms;
            view.VacancyType = dtoVacancy.SubjectVacancyType;
            if (dtoVacancy.Period != null)
            {
                view.BeginDate = dtoVacancy.Period.BeginDate;
                view.EndDate = dtoVacancy.Period.EndDate;
            }
            // A vacancy without a Period opens with the context's current time as its begin date
            // and no end date.
            if (dtoVacancy.Period == null)
            {
                view.BeginDate = ContextService.Now;
                view.EndDate = null;
            }
            validateEnabled = true;
        }
        #endregion
    }
}
