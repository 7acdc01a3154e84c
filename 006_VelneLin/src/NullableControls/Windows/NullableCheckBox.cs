/*
 * Extends CheckBox with a bool? Checked that can also hold null. A separate flag records null
 * while the base box shows as unchecked. A user click clears the flag before the base click runs,
 * so after a click the getter reports the box's real state rather than null.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace VelneLin.NullableControls.Windows
{
	public class NullableCheckBox : CheckBox
	{
		private System.ComponentModel.Container components = null;
		private bool isNull = false;

		public NullableCheckBox ()
		{
			InitializeComponent ();
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
		}

		/// <summary>
		/// The flag is cleared before the base handler toggles the box.
		/// </summary>
		protected override void OnClick (System.EventArgs e)
		{
			isNull = false;
			base.OnClick (e);
		}

		/// <summary>
		/// Assignments through this property and user clicks change isNull. Null shows the base box unchecked.
		/// </summary>
		public new bool? Checked
		{
			set
			{
				isNull = (value == null);
				base.Checked = !isNull && (bool) value;
			}
			get
			{
				return isNull ? null : (bool?) base.Checked;
			}
		}
	}
}
