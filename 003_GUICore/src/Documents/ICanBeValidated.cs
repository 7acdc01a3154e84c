/*
 * View contract that receives validation errors and raises NeedValidation to ask for a check.
 */
using System;
using Spring.Validation;

namespace GUI.Core.Documents
{
	public interface ICanBeValidated
	{
		ValidationErrors Errors { set; }
        event EventHandler<EventArgs> NeedValidation;
	}
}
