/*
 * Shows a read-only grouping confirmation: loading copies the server list text, the group master
 * name and the title into the view, and saving returns null.
 */
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.GroupOu
{
	public class CreateGroupOuConfirmViewPresenter : EditableDocument
	{
		private readonly ICreateGroupOuConfirmView view;
		private string title;
		
		public CreateGroupOuConfirmViewPresenter( ICreateGroupOuConfirmView view )
		{
			this.view = view;
		}
		
		public override string Title
		{
			get { return title; }
		}
		
		protected override void ReallyLoadDocument( object obj )
		{
			// The cast throws if the load argument is not a DtoGroupConfirm.
			DtoGroupConfirm confirm = (DtoGroupConfirm)obj;
			view.ServerList = confirm.ServerList;
			view.GroupMaster = confirm.GroupMaster;
			title = confirm.Title;
		}
		
		public override object ReallySaveDocument()
		{
			return null;
		}
	}
}
