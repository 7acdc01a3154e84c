using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Test;
using GUI.Core.Documents;

namespace GUI.Core.Views.Test
{
    /// <summary>
    /// The pupils of the chosen class on the left, the test's participants of that class on the
    /// right; the buttons move the selected ones across.
    /// </summary>
    public class TestParticipantsView : EditableDocumentView, ITestParticipantsView
    {
        private readonly TestHeader header = new TestHeader();
        private readonly ComboBox classBox = new ComboBox {DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 60), Width = 120};
        private readonly ListView studentsList = NewList(new Point(10, 110));
        private readonly ListView participantsList = NewList(new Point(390, 110));
        private readonly Button addButton = new Button {Text = "Добавить >", Location = new Point(290, 180), Width = 90};
        private readonly Button removeButton = new Button {Text = "< Убрать", Location = new Point(290, 220), Width = 90};

        public TestParticipantsView()
        {
            Size = new Size(670, 420);
            Controls.Add(header);
            Controls.Add(new Label {Text = "Класс", Location = new Point(10, 63), AutoSize = true});
            Controls.Add(new Label {Text = "Учащиеся класса", Location = new Point(10, 92), AutoSize = true});
            Controls.Add(new Label {Text = "Участники", Location = new Point(390, 92), AutoSize = true});
            Controls.AddRange(new Control[] {classBox, studentsList, participantsList, addButton, removeButton});
            classBox.SelectedIndexChanged += delegate { if (ClassSelected != null) ClassSelected(SelectedClass); };
            addButton.Click += delegate { if (Add != null) Add(Selected(studentsList)); };
            removeButton.Click += delegate { if (Remove != null) Remove(Selected(participantsList)); };
            Presenter = new TestParticipantsViewPresenter(this);
        }

        private static ListView NewList(Point location)
        {
            var list = new ListView {View = View.Details, FullRowSelect = true, HideSelection = false, Location = location, Size = new Size(270, 300)};
            list.Columns.Add("ФИО", 250);
            return list;
        }

        private static IList<DtoTestParticipant> Selected(ListView list)
        {
            return list.SelectedItems.Cast<ListViewItem>().Select(item => (DtoTestParticipant)item.Tag).ToList();
        }

        private static void Fill(ListView list, IEnumerable<DtoTestParticipant> participants)
        {
            list.Items.Clear();
            foreach (var participant in participants)
                list.Items.Add(new ListViewItem(participant.Fio.LongFio) {Tag = participant});
        }

        protected override void ReadOnlyChanged()
        {
            addButton.Enabled = removeButton.Enabled = !readOnly;
        }

        public string Code { set { header.Code = value; } }
        public new string Text { set { header.TestText = value; } }
        public string ShortText { set { header.ShortText = value; } }
        public string Subject { set { header.Subject = value; } }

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

        public IList<DtoTestParticipant> Students
        {
            set { Fill(studentsList, value); }
        }

        public IList<DtoTestParticipant> Participants
        {
            set { Fill(participantsList, value); }
        }

        public event Action<string> ClassSelected;
        public event Action<IList<DtoTestParticipant>> Add;
        public event Action<IList<DtoTestParticipant>> Remove;
    }

    /// <summary>
    /// The test's code, names and subject above the participants and marks.
    /// </summary>
    public class TestHeader : Label
    {
        private string code, testText, shortText, subject;

        public TestHeader()
        {
            Location = new Point(10, 10);
            Size = new Size(640, 45);
        }

        public string Code { set { code = value; Show(); } }
        public string TestText { set { testText = value; Show(); } }
        public string ShortText { set { shortText = value; Show(); } }
        public string Subject { set { subject = value; Show(); } }

        private new void Show()
        {
            Text = string.Format("{0} ({1}) {2}\r\nПредмет: {3}", shortText, code, testText, subject);
        }
    }
}
