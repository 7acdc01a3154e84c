/*
 * Toolbar toggle that starts pressed. Each run flips the state, swaps the icon and raises
 * PressedChanged so that listeners can read Pressed.
 */
#region

using System;
using System.Drawing;
using Contracts.Attributes;
using Contracts.Services;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    public class InClassCommand : BaseCommand
    {
        public event EventHandler PressedChanged;

        private IIconService iconService;
        private bool pressed = true;
        /// <summary>
        /// Both bitmaps are fetched lazily on first use, so IconService must be injected before
        /// Icon is first read.
        /// </summary>
        private Bitmap pressedIcon;
        private Bitmap notPressedIcon;


        [IsNotNull]
        public IIconService IconService
        {
            set { iconService = value; }
        }


        public override Bitmap Icon
        {
            get { return this.GetIcon(); }
        }


        private Bitmap GetIcon()
        {
            if (pressedIcon == null)
            {
                pressedIcon = iconService.GetBitmap("TaskIcon");
            }

            if (notPressedIcon == null)
            {
                notPressedIcon = iconService.GetBitmap("NoTaskIcon");
            }

            if (!pressed)
                return notPressedIcon;

            return pressedIcon;
        }


        public bool Pressed
        {
            get { return pressed; }
        }


        protected override void ReallyRun()
        {
            // The icon is updated before PressedChanged fires, so handlers see the new state and
            // the new image together.
            pressed = !pressed;
            Icon = this.GetIcon();
            if (PressedChanged != null)
                PressedChanged(this, EventArgs.Empty);
        }


        public override string ToolTipText
        {
            get { return "Показывать учеников, зачисленных в класс"; }
        }
    }
}
