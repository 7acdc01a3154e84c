using System;
using System.Drawing;
using Spring.WinForms.Events;
using Spring.WinForms.Interfaces;

namespace Spring.WinForms.Commands
{
	/// <summary>
	/// Parent class for all commands. Implements standart behavior for commands.
	/// You may use it as parent for all your commands or implement at lesat
	/// WinForms.Commands.ICommand interface.
	/// </summary>
	public abstract class BaseCommand : WinForms.Commands.ICommand, ICanBeDisabled
    {

        protected BaseCommand()
        {
        }
        #region ICommand Members

        /// <summary>
		/// Invoked ReallyRun() method if this command is enable.
		/// </summary>
		public void Run()
		{
			// A disabled command is silently skipped; no exception or event is raised.
			if (Enabled)
				ReallyRun();
		}

		/// <summary>
		/// You have to override this method in your commands. Executes when Run()
		/// method invoked and commands is enable.
		/// </summary>
		protected abstract void ReallyRun();

		/// <summary>
		/// Indicates is commad enable. If this value has been changed EnabledChanged
		/// event is raised.
		/// </summary>
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				// Assigning the current value raises no EnabledChanged event.
				if (enabled != value)
				{
					enabled = value;
					OnEnabledChanged();
				}
			}
		}

		public event System.EventHandler EnabledChanged;
		private void OnEnabledChanged()
		{
			if ( EnabledChanged != null )
				EnabledChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Indicates is command visible. If this value has been changed VisibleChanged
		/// event is raised.
		/// </summary>
		public bool Visible
		{
            get { return visible; }
			set
			{
				// Same rule as Enabled: VisibleChanged fires only on an actual change.
				if ( visible != value )
				{
					visible = value;
					OnVisibleChanged();
				}
			}
		}
        
        private bool enabled = true, visible = true;

		public event System.EventHandler VisibleChanged;
		protected virtual void OnVisibleChanged()
		{
			if ( VisibleChanged != null )
				VisibleChanged(this, EventArgs.Empty);
		}


		/// <summary>
		/// Indicates icon that the command presents. If this value has been changed
		/// IconChanged event is raised.
		/// </summary>
		public virtual Bitmap Icon
		{
			get{ return icon;}
			// Unlike Enabled and Visible, IconChanged fires on every assignment, even with the
			// same bitmap or null.
			set
			{
				icon = value;
				OnIconChanged( icon );
			}
		}
		private Bitmap icon;

		public event System.EventHandler<EventArgs<Bitmap>> IconChanged;
		protected virtual void OnIconChanged( Bitmap newImage )
		{
			if ( IconChanged != null )
				IconChanged(this, new WinForms.Events.EventArgs<Bitmap>(newImage));
		}
		/// <summary>
		/// Defaults to null; subclasses override to supply tooltip and text, and must call
		/// OnTextChanged themselves because Text has no setter.
		/// </summary>
		public virtual string ToolTipText
		{
			get{ return null;}
		}

		/// <summary>
		/// Provides command's text.
		/// </summary>
		public virtual string Text
		{
			get{return null;}
		}

		/// <summary>
		/// Public so that code outside the command can announce a text change.
		/// </summary>
		public virtual void OnTextChanged()
		{
			if ( TextChanged != null )
				TextChanged(this, System.EventArgs.Empty);
		}

		public event System.EventHandler TextChanged;

        /// <summary>
        /// Provides color of text in BUTTON. 
        /// Not valid with other command (menu and other).
        /// All command BUT button must return NULL
        /// 
        /// RUSE: Позволяет Комманде задать цвет своего текста для BUTTON.
        ///       Для остальныз должно возвращать NULL. Если не NULL, меняет
        ///       свойство Button ForeColor
        /// </summary>
        public virtual Color? TextColor
        {
            get
            {
                return null;
            }
        }

		#endregion
    }
}
