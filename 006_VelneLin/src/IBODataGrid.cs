/*
 * Grid operations for showing, sizing and selecting business-object rows.
 */
using System.Collections;
using System.Windows.Forms;

namespace VelneLin
{
	public interface IBODataGrid
	{
		void ColumnsAutoSize ();
		IBODataSource DataSource
		{
			get;
			set;
		}
		string GetDisplayStyleString ();
		bool SelectRowOnClick
		{
			get;
			set;
		}
		IList SelectedItems ();
	}
}
