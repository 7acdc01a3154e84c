/*
 * Presenter for a read-only print form of an order, driven by two values set before loading: the
 * order view service and the mode. Loading takes an order DTO, uses its order type text as the
 * window title, fetches a template from the service by the order type key, and passes the template
 * and the order to the view. The mode then selects the caption of the view's action button.
 */
using System;

using GUI.Core.Documents;
using GUI.Core.Services;

using Contracts.DTO.Orders;
using Contracts.DTO.Dictionaries;
using Contracts.Utils;


namespace GUI.Core.Views.Orders
{
	public class OrderPrintFormViewPresenter : Document
	{
		public const string CreateButtonCaption = "Издать приказ";
		public const string ShowButtonCaption = "Закрыть окно";
		public const string EditButtonCaption = "Сохранить изменения";
		public const string RemoveButtonCaption = "Отменить приказ";
		private IOrderViewService orderViewService;
        
		private readonly IOrderPrintFormView view;
		/// <summary>
		/// Starts as null, so a load that happens before Mode is assigned is caught in
		/// ReallyLoadDocument.
		/// </summary>
		private OrderViewMode? mode = null;
        private string title = "TT";

		#region Конструктор класса

		
		/// <summary>
		/// Конструктор класса GUI.Core.OrderPrintFormViewPresenter
		/// </summary>
		/// <param name="view"></param>
		public OrderPrintFormViewPresenter(IOrderPrintFormView view) : base()
		{
			this.view = view;
		}
		#endregion Конструктор класса

		#region Properties
		
		public IOrderViewService OrderViewService { set { this.orderViewService = value; } }
        public override string Title
        {
            get
            {
                return this.title;
            }
        }

		public OrderViewMode Mode { set { mode = value;} }
		#endregion Properties

		/// <summary>
		/// Переопределение метода <see cref="DocumentPresenter.LoadDocument"/>		
		/// </summary>
		/// <param name="obj"></param>
		protected override void ReallyLoadDocument(object obj)
		{
			DtoBaseOrder dto = (DtoBaseOrder)obj;
			KAssert.IsNotNull(dto);
			KAssert.IsNotNull(dto.OrderInfo);
			// Mode is checked here, but the service is not, so orderViewService must already be
			// assigned before loading.
			if (mode == null)
				throw new ArgumentException("Set Mode before LoadDocument");
			// Until a load succeeds, Title returns the placeholder value of the title field.
			this.title = dto.OrderInfo.OrderType.Text;
			view.Template = orderViewService.GetTemplate(dto.OrderInfo.OrderType.Key);
			view.Order = dto;

			// Create, Edit and Remove each get their own caption, and every other mode value gets
			// the close-window caption.
			view.ButtonCaption =
				(mode == OrderViewMode.Create) ? CreateButtonCaption :
				(mode == OrderViewMode.Edit) ? EditButtonCaption :
				(mode == OrderViewMode.Remove) ? RemoveButtonCaption :
				ShowButtonCaption;
		}
	}
}
