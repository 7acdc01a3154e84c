/*
 * Contract for a screen that shows one test's marks class by class: the presenter fills the header
 * fields and class list, reads SelectedClass after ClassSelected fires, and then sets Marks.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Test;
using Spring.Validation;

namespace GUI.Core.Views.Test
{
	public interface ITestMarksView
	{
		string Code { set; }
		string Text { set; }
		string ShortText { set; }
		string Subject { set; }
		string[] Classes { set; }
		bool ReadOnly { set; }

		string SelectedClass { get; }
		IList<DtoTestParticipantMark> Marks { set; }

		event Action ClassSelected;
		/// <summary>
		/// A single mark is handed out for checking, and errors for a mark are passed back through
		/// SetGridErrors.
		/// </summary>
		event Action<DtoTestParticipantMark> NeedMarkValidation;

		void SetGridErrors(DtoTestParticipantMark dto, ValidationErrors errors);
	}
}
