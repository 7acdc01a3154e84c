using System;
using System.Drawing;

namespace Spring.WinForms.Commands
{
    using Spring.WinForms.Events;

	/// <summary>
	/// Describes base behavior for commands. You must implement this interface in all
	/// your commands or use WinForms.Commands.DefaultCommand as parent class.
	/// </summary>
	public interface ICommand
	{
		/// <summary>
		/// Executes when this command must do any job.
		/// </summary>
		void Run();

		/// <summary>
		/// Indicates is command enable. Not enable command will not be invoked.
		/// </summary>
		bool	Enabled
		{
			// Setting to false must make Run do nothing.
			get;
			set;
		}

		/// <summary>
		/// Occures when Enabled value changes.
		/// </summary>
		event EventHandler EnabledChanged;

		/// <summary>
		/// Indicates is command visible. For example, if user haven't rights to 
		/// run this command, you can show it in menu and other toolbars disable
		/// or make this command invisible.
		/// </summary>
		bool Visible
		{
			get;
			set;
		}

		/// <summary>
		/// Occures when Visible value changed.
		/// </summary>
		event EventHandler VisibleChanged;


		/// <summary>
		/// Provides icon that the command presents.
		/// </summary>
		Bitmap Icon
		{
			get;
			set;
		}

		/// <summary>
		/// Occures when command icon changed.
		/// </summary>
		event EventHandler<Spring.WinForms.Events.EventArgs<Bitmap>> IconChanged;

		/// <summary>
		/// Provides command's tooltip text.
		/// </summary>
		string ToolTipText
		{
			// Read-only here; changes are announced through TextChanged.
			get;
		}

		/// <summary>
		/// Provides command's text.
		/// </summary>
		string Text
		{
			get;
		}

		/// <summary>
		/// Occures when tool tip text changed.
		/// </summary>
		event EventHandler TextChanged;

		/// <summary>
		/// Colour of the command's text; null keeps the item's own colour.
		/// </summary>
		Color? TextColor
		{
			get;
		}
	}
}
