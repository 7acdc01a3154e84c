/*
 * Edits the date and school class of an order that moves students back to class study. Loading
 * shows the order's date, lists classes of its class type and preselects the class the student
 * service returns for the first student on that date. Each class change in the view re-runs
 * validation, which copies the view's date and class into the loaded order before validating it.
 * Saving copies them once more and returns that same object.
 */
using System;
using Contracts.DTO.Orders;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Student.ChangeToDefaultSTOrder
{
	public class ChangeToDefaultSTOrderViewPresenter : EditableDocument
	{
		private IChangeToDefaultSTOrderView view;
		private IValidator validator;
		private IStudentService studentService;
		private ISchoolClassService schoolClassService;
		private DtoChangeToDefaultSTOrder dto;

		public IStudentService StudentService
		{
			get { return studentService; }
			set { studentService = value; }
		}

		public ISchoolClassService SchoolClassService
		{
			set { schoolClassService = value; }
		}

		public IValidator ChangeToDefaultStudyTypeValidator
		{
			set { validator = value; }
		}

		public ChangeToDefaultSTOrderViewPresenter(IChangeToDefaultSTOrderView view) : base(view)
		{
			this.view = view;
			view.SchoolClassChanged += OnSchoolClassChanged;
		}

		private void OnSchoolClassChanged(object sender, EventArgs e)
		{
			Validate(false);
		}

		protected override bool DoValidation(ValidationErrors errors)
		{
			// The dirty flag is only ever raised here, so changing the date or class back to its
			// loaded value still leaves the form dirty.
			IsDirty |= view.Date != dto.Date || !Equals(view.SchoolClass, dto.SchoolClass);
			// Validation writes into the loaded order rather than a copy, so even a failed
			// validation leaves the view's current values in it.
			dto.Date = view.Date;
			dto.SchoolClass = view.SchoolClass;
			return validator.Validate(dto, errors);
		}

		protected override void ReallyLoadDocument(object obj)
		{
			// Both services must be set before this runs, since the class list and the
			// preselection both read from them.
			dto = (DtoChangeToDefaultSTOrder) obj;
			view.Date = dto.Date;
			var schoolClasses = schoolClassService.GetSchoolClasses(dto.ClassType);
			view.SchoolClasses = schoolClasses;
			// Only the first student decides the preselected class, so the order must hold at
			// least one student, and the lookup uses the loaded date.
			view.SchoolClass = studentService.GetSCForDefaultStudyType(dto.Students[0].Id, dto.Date);
		}

		public override string Title
		{
			get { return "Перевод на классное обучение"; }
		}

		public override object ReallySaveDocument()
		{
			Validate(true);
			dto.Date = view.Date;
			dto.SchoolClass = view.SchoolClass;
			return dto;
		}
	}
}
