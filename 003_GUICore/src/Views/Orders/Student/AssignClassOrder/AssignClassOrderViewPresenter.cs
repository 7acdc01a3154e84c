/*
 * Edits which school class an order assigns students to. Loading fills the view's class list with
 * classes of the order's class type. Each class change in the view re-runs validation, and saving
 * writes the chosen class back into the loaded order object. The service and validator setters and
 * the load must run before any validation or save, because those paths read the service, the
 * validator and the loaded order.
 */
using System;
using Contracts.DTO.Orders;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Student.AssignClassOrder
{
	public class AssignClassOrderViewPresenter : EditableDocument
	{
		private readonly IAssignClassOrderView view;
		private ISchoolClassService schoolClassService;
		private IValidator validator;
		private DtoAssignClassOrder dtoOrder;

		public IValidator DtoAssignClassOrderValidator
		{
			set { validator = value; }
		}

		public ISchoolClassService SchoolClassService
		{
			set { schoolClassService = value; }
		}

		public AssignClassOrderViewPresenter(IAssignClassOrderView view) : base(view)
		{
			this.view = view;
			view.SchoolClassChanged += OnSchoolClassChanged;
		}

		private void OnSchoolClassChanged(object sender, EventArgs e)
		{
			Validate(false);
		}

		protected override void ReallyLoadDocument(object obj)
		{
			dtoOrder = (DtoAssignClassOrder)obj;
			var schoolClasses = schoolClassService.GetSchoolClasses(dtoOrder.ClassType);
			view.SchoolClasses = schoolClasses;
		}

		public override string Title
		{
			get { return "Приказ о зачислении в класс"; }
		}

		protected override bool DoValidation(ValidationErrors errors)
		{
			// A fresh order holding only the selected class is validated, so the loaded order
			// stays unchanged until save and the validator sees no other field.
			var dto = new DtoAssignClassOrder();
			CollectInfo(dto);
			// Dirty is recomputed on each pass rather than accumulated, so picking the loaded
			// class again clears it.
			IsDirty = dto.SchoolClass != dtoOrder.SchoolClass;
			return validator.Validate(dto, errors);
		}

		private void CollectInfo(DtoAssignClassOrder dto)
		{
			dto.SchoolClass = view.SchoolClass;
		}

		public override object ReallySaveDocument()
		{
			// The selection is copied into the loaded order itself, so the caller gets back the
			// same object that was passed to load.
			Validate(true);
			CollectInfo(dtoOrder);
			return dtoOrder;
		}
	}
}
