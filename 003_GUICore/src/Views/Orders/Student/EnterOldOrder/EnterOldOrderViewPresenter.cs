/*
 * Editable presenter for an order with two fields: where the student came from and the address.
 * Loading fills the view's choice list and both values from the DTO. Validation builds a fresh DTO
 * from the view, sets IsDirty by comparing it with the loaded one, and runs the injected
 * validator. Saving writes the view back into the loaded DTO and returns it.
 */
using System;

using Spring.Validation;

using GUI.Core.Documents;

using Contracts.DTO.Orders;
using Contracts.DTO.Dictionaries;
using Contracts.Services;

namespace GUI.Core.Views.Orders.Student.EnterOldOrder
{
	public class EnterOldOrderViewPresenter : EditableDocument
	{
		private readonly IEnterOldOrderView view;
		private IDictionaryService dictionaryService;
		private DtoEnterOldOrder dtoOrder;

		/// <summary>
		/// Raised only while ReallyLoadDocument writes into the view, so that validation started
		/// during loading leaves IsDirty unchanged and adds no errors.
		/// </summary>
		private bool isSettingData;
		private IValidator validator;
		private string title = "Приказ о прибытии в ОУ";

		public IValidator DtoEnterOldOrderValidator { set { this.validator = value; } }
		public IDictionaryService DictionaryService { set { this.dictionaryService = value; } }
		
		/// <summary>
		/// Конструктор класса GUI.Core.EnterOldOrderViewPresenter
		/// </summary>
		/// <param name="view"></param>
		public EnterOldOrderViewPresenter(IEnterOldOrderView view) : base(view)
		{
			this.view = view;
		}

		public override object ReallySaveDocument()
		{
			Validate(true);
			// Fills the object that was loaded rather than a new one, so the caller gets back the
			// same instance it passed in.
			CollectInfo(dtoOrder);
			return dtoOrder;
		}

		protected override bool DoValidation(ValidationErrors errors)
		{
			if (!isSettingData)
			{
				DtoEnterOldOrder dto = new DtoEnterOldOrder();
				CollectInfo(dto);
				// IsDirty is true when either field differs from the loaded values.
				IsDirty =
					dto.WhereFrom != this.dtoOrder.WhereFrom ||
					dto.WhereFromAddress != this.dtoOrder.WhereFromAddress;
				validator.Validate(dto, errors);
			}
			return errors.IsEmpty;
		}

		private void CollectInfo(DtoEnterOldOrder dto)
		{
			dto.WhereFrom = view.WhereFrom;
			// Surrounding spaces are removed, so " abc " is stored and compared as "abc".
			dto.WhereFromAddress = view.WhereFromAddress.Trim();
		}

        public override string Title
		{
            get { return this.title; }
		}
		/// <summary>
		/// Переопределение метода <see cref="DocumentPresenter.LoadDocument"/>
		/// </summary>
		/// <param name="obj"></param>
		protected override void  ReallyLoadDocument(object obj)
		{
			dtoOrder = (DtoEnterOldOrder)obj;

			isSettingData = true;
			// The choice list is assigned before the selected value, so the view already has its
			// options when WhereFrom is set.
			view.WhereFromTypes = this.dictionaryService.GetStrings<WhereFromType>();
			view.WhereFrom = dtoOrder.WhereFrom;
			view.WhereFromAddress = dtoOrder.WhereFromAddress;
			isSettingData = false;
		}
	}
}
