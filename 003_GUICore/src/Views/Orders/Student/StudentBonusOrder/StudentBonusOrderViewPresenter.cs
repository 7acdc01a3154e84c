/*
 * Presenter that moves a student bonus order DTO between its view and the editable-document
 * framework. ReallyLoadDocument keeps the DTO and fills the view's bonus-type list and fields from
 * it. DoValidation copies the view back into that same DTO, runs the injected validator and sets
 * IsDirty by comparing with savedObj. ReallySaveDocument validates and returns the DTO. The
 * DictionaryService and validator setters must be called before loading or validating.
 */
using System;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Student.StudentBonusOrder
{
    public class StudentBonusOrderViewPresenter : EditableDocument
    {
        private const string title = "Приказ о поощрении учащегося";
        private IStudentBonusOrderView view;
        private IValidator validator;
        private IDictionaryService dictionaryService;
        /// <summary>
        /// True only while ReallyLoadDocument writes into the view, so validation triggered
        /// mid-load does not collect half-set values.
        /// </summary>
        private bool isSettingData;
        private DtoStudentBonusOrder dto;

        public StudentBonusOrderViewPresenter(IStudentBonusOrderView view)
            :base(view)
        {
            this.view = view;
        }

        public IDictionaryService DictionaryService
        {
            set
            {
                dictionaryService = value;
            }
        }

        public IValidator DtoStudentBonusOrderValidator
        {
            set
            {
                this.validator = value;
            }
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (!isSettingData)
            {
                CollectInfo(dto);
                validator.Validate(dto, errors);
                // CollectInfo has just written the view's values into dto, so any difference from
                // savedObj marks the document as changed.
                IsDirty = !dto.Equals(savedObj);
            }
            return errors.IsEmpty;
        }

        private void CollectInfo(DtoStudentBonusOrder dtoOrder)
        {
            dtoOrder.BonusType = view.BonusType;
            // Text is stored trimmed, so leading and trailing spaces never reach the DTO.
            dtoOrder.Motivation = view.Motivation.Trim();
            dtoOrder.Reason = view.Reason.Trim();
        }

        protected override void ReallyLoadDocument(object obj)
        {
            KAssert.IsNotNull(obj);
            KAssert.IsNotNull(obj as DtoStudentBonusOrder);
            this.dto = (DtoStudentBonusOrder)obj;
            isSettingData = true;
            // The list of bonus types is filled before BonusType is set, so the selected value is
            // already among the items.
            view.BonusTypes = dictionaryService.GetStrings<StudentBonusType>();
            view.BonusType = dto.BonusType;
            view.Motivation = dto.Motivation;
            view.Reason = dto.Reason;
            isSettingData = false;
        }

        public override string Title
        {
            get { return title; }
        }

        /// <summary>
        /// Writes into the loaded DTO itself and returns that same instance.
        /// </summary>
        public override object ReallySaveDocument()
        {
            Validate(true);
            CollectInfo(dto);
            return dto;
        }
    }
}
