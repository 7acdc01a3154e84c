/*
 * Chooses the fore and back brushes for one property of a DtoAppServerForMigration, starting from
 * window default colours. Progress is coloured by extract need and day count, and group masters
 * get a light green background whatever the property. Other object types keep the defaults.
 */
using System.Drawing;
using Contracts.DTO.Migration;
using VelneLin;

namespace GUI.Core.Views.Migration
{
	public class DtoAppServerForMigrationColorer : IBOColorer
	{
		public BOBrushes GetBrushes(object obj, string property)
		{
			var result = new BOBrushes
				{
					BackBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Window)), 
					ForeBrush = new SolidBrush(Color.FromKnownColor(KnownColor.WindowText))
				};
			if (obj.GetType() == typeof(DtoAppServerForMigration))
			{
				var appServer = (DtoAppServerForMigration) obj;
				if (property == "Progress")
				{
					if (appServer.NeedExtract)
					{
						result.ForeBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Blue));
					} else
					{
						var days = appServer.Progress;
						// Progress is read as days: 10 gives green, 18 dark orange and 22 red.
						if (days <= 14)
						{
							result.ForeBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Green));
						} else if (days <= 21)
						{
							result.ForeBrush = new SolidBrush(Color.FromKnownColor(KnownColor.DarkOrange));
						} else
						{
							result.ForeBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Red));
						}
					}
				}
				if (appServer.GroupMaster)
				{
					result.BackBrush = new SolidBrush(Color.FromKnownColor(KnownColor.LightGreen));
				}
			}
			return result;
		}
	}
}
