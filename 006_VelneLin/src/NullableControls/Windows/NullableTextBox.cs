/*
 * A TextBox whose Text property returns null instead of an empty string. Setting Text to null or
 * "" marks the box as null, any text change clears that mark, and the getter also returns null
 * whenever the box is empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VelneLin.NullableControls.Windows
{
    public class NullableTextBox : TextBox
    {
        private Container components = null;
        /// <summary>
        /// Set by the Text setter; cleared by every TextChanged.
        /// </summary>
        private bool isNull;

        public NullableTextBox()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        public new string Text
        {
            get
            {
                // An empty box reads as null even when isNull is false.
                if (isNull || base.Text == "") return null;
                return base.Text;
            }
            set
            {
                if (value == null || value == "" )
                    isNull = true;
                else
                    isNull = false;
                    
                // When the text changes, OnTextChanged runs and clears isNull; an empty box still
                // reads as null through the empty check.
                base.Text = value;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Typing or any other text change ends the null state.
            isNull = false;
            base.OnTextChanged(e);
        }
    }
}
