/*
 * Editable presenter for a leaving order with four fields: address, reason text, leaving reason
 * and leaving place. The leaving place list depends on the leaving reason, and the handler for the
 * view's LeavingReasonChanged event reloads it from the dictionary service. While the presenter is
 * loading, that handler does nothing. Validation compares a DTO built from the view with the
 * loaded one to set IsDirty, then validates it. Saving writes the view back into the loaded DTO.
 */
using System;

using GUI.Core.Documents;

using Spring.Validation;

using Contracts.DTO.Orders;
using Contracts.Services;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Orders.Student.LeaveOuOrder
{
	public class LeaveOuOrderViewPresenter : EditableDocument
	{
		private ILeaveOuOrderView view;
		private IDictionaryService dictionaryService;
		private IValidator validator;

		private bool settingData = false;
		private DtoLeaveOuOrder loadedDto;
		
		#region Properties
		public IDictionaryService DictionaryService { set { this.dictionaryService = value; } }
		public IValidator DtoLeaveOuOrderValidator { set { this.validator = value; } }
		#endregion Properties

		protected override bool DoValidation(ValidationErrors errors)
		{
			DtoLeaveOuOrder dto = new DtoLeaveOuOrder();
			CollectData(dto);
			this.IsDirty =
				dto.LeavingPlace != this.loadedDto.LeavingPlace ||
				dto.LeavingReason != this.loadedDto.LeavingReason ||
				dto.Address != this.loadedDto.Address ||
				dto.Reason != this.loadedDto.Reason;
			this.validator.Validate(dto, errors);
			return errors.IsEmpty;
		}

		/// <summary>
		/// Конструктор класса GUI.Core.LeaveOuOrderViewPresenter
		/// </summary>
		/// <param name="view"></param>
		public LeaveOuOrderViewPresenter(ILeaveOuOrderView view) : base(view)
		{
			this.view = view;
			view.LeavingReasonChanged += new EventHandler(OnLeavingReasonChanged);
		}

		/// <summary>
		/// Ignores sender and e, which lets ReallyLoadDocument call it directly with nulls.
		/// </summary>
		private void OnLeavingReasonChanged(object sender, EventArgs e)
		{
			if (!settingData)
				view.LeavingPlaceTypes = 
					dictionaryService.GetLeavingPlaceList(view.LeavingReason.Key);
		}

		private void CollectData(DtoLeaveOuOrder dto)
		{
			dto.Address = view.Address.Trim();
			dto.Reason = view.Reason.Trim();
			dto.LeavingPlace = view.LeavingPlace;
			dto.LeavingReason = view.LeavingReason;
		}
		/// <summary>
		/// Переопределение метода сохранения объекта в документ <see cref="DocumentPresenter.SaveDocument"/>
		/// </summary>
		/// <returns>DtoLeaveOuOrder</returns>
		public override object ReallySaveDocument()
		{
            this.Validate(true);
			// The loaded DTO is changed in place and returned.
			CollectData(loadedDto);
			return loadedDto;
		}

		public override string Title
		{
			get { return "Приказ о выбытии"; }
		}
		/// <summary>
		/// Переопределение метода <see cref="DocumentPresenter.LoadDocument"/>
		/// </summary>
		/// <param name="obj"></param>
		protected override void ReallyLoadDocument(object obj)
		{
			settingData = true;
			// The view gets its own flag in addition to settingData.
			view.IsSettingData = true;
			view.LeavingReasonTypes = this.dictionaryService.GetEnum
				<LeavingReasonType, LeavingReasonTypeEx>();
			DtoLeaveOuOrder dto = (DtoLeaveOuOrder)obj;
			this.loadedDto = dto;
			view.Address = dto.Address;
			view.Reason = dto.Reason;
			view.LeavingReason = dto.LeavingReason;
			// Must be cleared before the explicit refresh below, because otherwise the guard in
			// OnLeavingReasonChanged would skip it.
			settingData = false;

			view.IsSettingData = false;
			// Builds the place list for the loaded reason once, before the saved place is assigned
			// to the view.
			OnLeavingReasonChanged(null, null);
			//LeavingPlace
			view.LeavingPlace = dto.LeavingPlace;

		}
	}
}
