/*
 * Untyped holder for a view and its presenter; the parameterless constructor and setters let it be
 * filled through properties.
 */
namespace Spring.WinForms.Views 
{
    public class ViewPresenterPair
    {
        object view;
        object presenter;

        public ViewPresenterPair()
        {
        }


		public ViewPresenterPair(object view, object presenter)
		{
			this.view = view;
			this.presenter = presenter;
		}

		public object View
		{
			get { return view; }
			set { view = value; }
		} 
		
		public object Presenter
		{
			get { return presenter; }
			set { presenter = value; }
		} 
    }
}
