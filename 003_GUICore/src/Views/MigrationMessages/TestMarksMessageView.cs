/*
 * Displays one test marks message without letting it be edited: the test's code, names and subject
 * sit in a 130-pixel panel docked at the top, and a grid below has one row per mark. The presenter
 * created at the end of the constructor fills the pane only through write-only properties, so
 * nothing shown can be read back.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.MigrationMessages.Xml;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.MigrationMessages
{
    /// <summary>
    /// The pane of a test marks message: the test's code, names and subject above the marks that came.
    /// </summary>
    public class TestMarksMessageView : DocumentViewBase, ITestMarksMessageView
    {
        private readonly TextBox code = FormFields.Text(), text = FormFields.Text(), shortText = FormFields.Text(), subject = FormFields.Text();
        private readonly DataGridView marks = new DataGridView { ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };

        public TestMarksMessageView()
        {
            var fields = new Panel { Dock = DockStyle.Top, Height = 130 };
            foreach (var box in new[] { code, text, shortText, subject }) box.ReadOnly = true;
            FormFields.Column(fields, 150, "Код", code, "Название", text, "Краткое название", shortText, "Предмет", subject);
            marks.Dock = DockStyle.Fill;
            // With generated columns off, the grid shows only the seven columns declared here.
            marks.AutoGenerateColumns = false;
            // Pairs of bound property name and header: "Mark5", for example, binds the item's
            // Mark5 under the header "Оценка".
            string[] columns = { "Family", "Фамилия", "Name", "Имя", "Surname", "Отчество", "DocSeria", "Серия документа", "DocNumber", "Номер документа", "Mark5", "Оценка", "Mark100", "Балл" };
            // The loop steps by two, so the array must keep an even length or columns[i + 1] runs
            // past its end.
            for (int i = 0; i < columns.Length; i += 2)
                marks.Columns.Add(new DataGridViewTextBoxColumn { Name = columns[i], DataPropertyName = columns[i], HeaderText = columns[i + 1], Width = 120 });
            // The fill-docked grid is added before the top-docked panel, so the panel takes the
            // top first and the grid gets only the space below it.
            Controls.Add(marks);
            Controls.Add(fields);
            Presenter = new TestMarksMessageViewPresenter(this);
            AutoWire(Presenter, "TestMarksMessageViewPresenter");
        }

        public string Code { set { code.Text = value; } }

        /// <summary>
        /// Hides the control's own Text, so setting Text fills the name box instead of the pane's
        /// caption.
        /// </summary>
        public new string Text { set { text.Text = value; } }

        public string ShortText { set { shortText.Text = value; } }

        public string Subject { set { subject.Text = value; } }

        /// <summary>
        /// The list becomes the grid's data source, and each mark's properties are read through the
        /// column bindings above.
        /// </summary>
        public IList<XmlTestMark> Marks { set { marks.DataSource = value; } }
    }
}
