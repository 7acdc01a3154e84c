/*
 * Loading stores the incoming class list and shows it, and saving removes the classes the view
 * reports from that same list and returns it. Loading must come first, or classes is null.
 */
using System.Collections.Generic;
using Contracts.DTO;
using GUI.Core.Documents;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    public class SelectClassesViewPresenter : EditableDocument
    {
        private IList<DtoSchoolClass> classes;
    	private readonly ISelectClassesView view;
    	private readonly string title = "Выбор классов";

    	public SelectClassesViewPresenter(ISelectClassesView view)
        {
            this.view = view;
        }

        public override object ReallySaveDocument()
        {
            foreach (DtoSchoolClass c in view.SelectedClasses)
            {
                // For example, with A, B and C loaded and B reported, the result is A and C.
                classes.Remove(c);
            }
            return classes;
        }

    	public override string Title
    	{
    		get { return title; }
    	}

    	protected override void ReallyLoadDocument(object obj)
        {
            // The cast fails unless obj is an IList<DtoSchoolClass>, and the caller's list itself
            // is edited.
            classes = (IList<DtoSchoolClass>)obj;
            view.Classes = classes;
        }
    }
}
