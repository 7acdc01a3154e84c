/*
 * Edits an arbitrary order's prefix, title and formatted body in three boxes and feeds them to
 * ArbitraryOrderViewPresenter, which the constructor creates. Title and body edits ask for
 * validation directly, while a prefix edit is raised as PrefixChanged with the new text and the
 * presenter validates on that. ReadOnlyChanged locks all three boxes together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.Orders.Other.ArbitraryOrder
{
    /// <summary>
    /// The arbitrary order's data: prefix, title and the order's text.
    /// </summary>
    public class ArbitraryOrderView : EditableDocumentView, IArbitraryOrderView
    {
        private readonly TextBox prefixTextBox = new TextBox();
        private readonly TextBox titleTextBox = new TextBox();
        private readonly RichTextBox richTextBox = new RichTextBox();

        public ArbitraryOrderView()
        {
            // Each label sits 3 pixels lower than its box (6 against 3, 32 against 29), so its
            // text lines up with the text inside the box.
            Controls.Add(new Label { Text = "Префикс", Location = new Point(3, 6), AutoSize = true });
            prefixTextBox.SetBounds(90, 3, 100, 20);
            Controls.Add(new Label { Text = "Заголовок", Location = new Point(3, 32), AutoSize = true });
            titleTextBox.SetBounds(90, 29, 400, 20);
            richTextBox.SetBounds(3, 56, 490, 200);
            Controls.AddRange(new Control[] { prefixTextBox, titleTextBox, richTextBox });
            Size = new Size(500, 260);
            Presenter = new ArbitraryOrderViewPresenter(this);
            errorProvider.BindControl("Title", titleTextBox);
            prefixTextBox.TextChanged += delegate
            {
                if (PrefixChanged != null) PrefixChanged(this, new EventArgs<string>(prefixTextBox.Text));
            };
            titleTextBox.TextChanged += delegate { FireValidate(); };
            richTextBox.TextChanged += delegate { FireValidate(); };
        }

        /// <summary>
        /// Plain storage: the presenter sets it on load, to the workers' style for a DtoWorkerOrder
        /// and to the pupils' style otherwise.
        /// </summary>
        public ClassDisplayStyle ListDisplayStyle { get; set; }

        public string Prefix
        {
            get { return prefixTextBox.Text; }
            set { prefixTextBox.Text = value; }
        }

        public string Title
        {
            get { return titleTextBox.Text; }
            set { titleTextBox.Text = value; }
        }

        public string RtfText
        {
            get { return richTextBox.Rtf; }
            set
            {
                // Only a non-empty string is handed to Rtf; null or empty clears the box instead,
                // so an order with no stored RTF loads blank.
                if (string.IsNullOrEmpty(value)) richTextBox.Clear();
                else richTextBox.Rtf = value;
            }
        }

        /// <summary>
        /// Explicit implementation: the box's plain text without formatting, which the presenter
        /// compares for the dirty check and saves next to RtfText; it leaves the control's own Text
        /// alone.
        /// </summary>
        string IArbitraryOrderView.Text
        {
            get { return richTextBox.Text; }
        }

        public event EventHandler<EventArgs<string>> PrefixChanged;

        protected override void ReadOnlyChanged()
        {
            prefixTextBox.ReadOnly = titleTextBox.ReadOnly = richTextBox.ReadOnly = readOnly;
        }
    }
}
