using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.Test
{
    /// <summary>
    /// The test's code, names and subject above, and the choice of a class below them: the part the
    /// participants' and the marks' views share.
    /// </summary>
    public class TestClassView : EditableDocumentView
    {
        private readonly Label header = new Label {Location = new Point(10, 10), Size = new Size(640, 45)};
        private string code, testText, shortText, subject;
        protected readonly ComboBox classBox = new ComboBox {DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 60), Width = 120};

        public TestClassView()
        {
            Size = new Size(670, 420);
            Controls.Add(header);
            Controls.Add(new Label {Text = "Класс", Location = new Point(10, 63), AutoSize = true});
            Controls.Add(classBox);
        }

        public string Code { set { code = value; ShowHeader(); } }
        public new string Text { set { testText = value; ShowHeader(); } }
        public string ShortText { set { shortText = value; ShowHeader(); } }
        public string Subject { set { subject = value; ShowHeader(); } }

        private void ShowHeader()
        {
            header.Text = string.Format("{0} ({1}) {2}\r\nПредмет: {3}", shortText, code, testText, subject);
        }

        /// <summary>
        /// The first class is chosen at once.
        /// </summary>
        public string[] Classes
        {
            set
            {
                classBox.Items.Clear();
                classBox.Items.AddRange(value);
                if (value.Length > 0)
                    classBox.SelectedIndex = 0;
            }
        }

        public string SelectedClass
        {
            get { return (string)classBox.SelectedItem; }
        }
    }
}
