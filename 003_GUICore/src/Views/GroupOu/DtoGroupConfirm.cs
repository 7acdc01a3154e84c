/*
 * Plain text data passed from the grouping form to the confirmation view.
 */
namespace GUI.Core.Views.GroupOu
{
	public class DtoGroupConfirm
	{
		public string ServerList { get; set; }
		
		public string GroupMaster { get; set; }
		
		public string Title { get; set; }
	}
}
