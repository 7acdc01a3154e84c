/*
 * Colours grid rows by server state: a Message other than exactly "OK" gives orange-red text, and
 * any other row gets normal window text. Both cases use the window background, and the property
 * argument does not affect the result.
 */
using Contracts.DTO;
using System.Drawing;
using VelneLin;

namespace GUI.Core.Views.GroupOu
{
	public class DtoAppServerForGroupingColorer : IBOColorer
	{
		public BOBrushes GetBrushes( object obj, string property )
		{
			BOBrushes brushes = new BOBrushes();
			DtoAppServerForGrouping server = (DtoAppServerForGrouping) obj;
			if (server.Message != "OK")
			{
				brushes.BackBrush = new SolidBrush( Color.FromKnownColor( KnownColor.Window ) );
				brushes.ForeBrush = new SolidBrush( Color.FromKnownColor( KnownColor.OrangeRed ) );
			}
			else
			{
				brushes.BackBrush = new SolidBrush( Color.FromKnownColor( KnownColor.Window ) );
				brushes.ForeBrush = new SolidBrush( Color.FromKnownColor( KnownColor.WindowText ) );
			}
			return brushes;
		}
	}
}
