/*
 * Shows the text of an error and lets the user decide what happens with it. The view only displays
 * and reports. ExceptionViewPresenter, created last in the constructor, fills ExceptionText, reads
 * the two check boxes and handles the button events. The open-site and continue buttons forward
 * their clicks with the view as the sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.ExceptionHandling
{
    /// <summary>
    /// The error window: the error text, what to copy with it, and the two buttons.
    /// </summary>
    public class ExceptionView : DocumentViewBase, IExceptionView
    {
        private readonly TextBox textBox;
        private readonly CheckBox copyCheckBox;
        private readonly CheckBox systemInfoCheckBox;

        public ExceptionView()
        {
            Size = new Size(520, 320);
            // The box is read-only, does not wrap and scrolls both ways, so long lines stay whole.
            // Anchored on all four sides, it grows with the window, while the check boxes and
            // buttons, anchored to the bottom, move with its lower edge.
            textBox = new TextBox
                      {
                          Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
                          Location = new Point(10, 10), Size = new Size(500, 220),
                          Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
                      };
            // Both options start ticked, so if the user changes nothing, the error is copied and
            // system details are added.
            copyCheckBox = new CheckBox
                           {
                               Text = "Скопировать ошибку в буфер обмена", Checked = true, AutoSize = true,
                               Location = new Point(10, 238), Anchor = AnchorStyles.Bottom | AnchorStyles.Left
                           };
            systemInfoCheckBox = new CheckBox
                                 {
                                     Text = "Добавить сведения о системе", Checked = true, AutoSize = true,
                                     Location = new Point(10, 262), Anchor = AnchorStyles.Bottom | AnchorStyles.Left
                                 };
            var openSiteButton = new Button
                                 {
                                     Text = "Открыть сайт", Size = new Size(110, 23), Location = new Point(280, 288),
                                     Anchor = AnchorStyles.Bottom | AnchorStyles.Right
                                 };
            var continueButton = new Button
                                 {
                                     Text = "Продолжить", Size = new Size(110, 23), Location = new Point(400, 288),
                                     Anchor = AnchorStyles.Bottom | AnchorStyles.Right
                                 };
            // Each event is raised only when something is subscribed.
            openSiteButton.Click += (sender, e) => { if (OpenSitePressed != null) OpenSitePressed(this, e); };
            continueButton.Click += (sender, e) => { if (ContinuePressed != null) ContinuePressed(this, e); };
            Controls.AddRange(new Control[] { textBox, copyCheckBox, systemInfoCheckBox, openSiteButton, continueButton });
            Presenter = new ExceptionViewPresenter(this);
        }

        public string ExceptionText
        {
            set { textBox.Text = value; }
        }

        public bool CopyToClipboard
        {
            get { return copyCheckBox.Checked; }
        }

        public bool IncludeSystemInfo
        {
            get { return systemInfoCheckBox.Checked; }
        }

        public event EventHandler OpenSitePressed;
        public event EventHandler ContinuePressed;

        /// <summary>
        /// Closes the form that hosts the view.
        /// </summary>
        public void Close()
        {
            // Closes the whole hosting form, not just this control, so the view has to be on a
            // form when this is called.
            FindForm().Close();
        }
    }
}
