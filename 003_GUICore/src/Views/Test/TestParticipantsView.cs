/*
 * Moves participants between the chosen class's pupils, on the left, and the test's participants,
 * on the right, and raises events for the TestParticipantsViewPresenter made in the constructor.
 * Choosing a class raises ClassSelected with its name; the buttons raise Add or Remove with the
 * selected objects. The presenter then refills both lists through Students and Participants.
 */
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
    public class TestParticipantsView : TestClassView, ITestParticipantsView
    {
        /// <summary>
        /// Both lists come from NewList and differ only in position.
        /// </summary>
        private readonly ListView studentsList = NewList(new Point(10, 110));
        private readonly ListView participantsList = NewList(new Point(390, 110));
        private readonly Button addButton = new Button {Text = "Добавить >", Location = new Point(290, 180), Width = 90};
        private readonly Button removeButton = new Button {Text = "< Убрать", Location = new Point(290, 220), Width = 90};

        public TestParticipantsView()
        {
            Controls.Add(new Label {Text = "Учащиеся класса", Location = new Point(10, 92), AutoSize = true});
            Controls.Add(new Label {Text = "Участники", Location = new Point(390, 92), AutoSize = true});
            Controls.AddRange(new Control[] {studentsList, participantsList, addButton, removeButton});
            classBox.SelectedIndexChanged += delegate { if (ClassSelected != null) ClassSelected(SelectedClass); };
            // With nothing selected the event still fires, with an empty list.
            addButton.Click += delegate { if (Add != null) Add(Selected(studentsList)); };
            removeButton.Click += delegate { if (Remove != null) Remove(Selected(participantsList)); };
            Presenter = new TestParticipantsViewPresenter(this);
        }

        private static ListView NewList(Point location)
        {
            // With HideSelection off, the selection stays visible while focus is on a button.
            var list = new ListView {View = View.Details, FullRowSelect = true, HideSelection = false, Location = location, Size = new Size(270, 300)};
            list.Columns.Add("ФИО", 250);
            return list;
        }

        private static IList<DtoTestParticipant> Selected(ListView list)
        {
            // Each item's Tag holds its participant, so the presenter gets its own objects back.
            return list.SelectedItems.Cast<ListViewItem>().Select(item => (DtoTestParticipant)item.Tag).ToList();
        }

        private static void Fill(ListView list, IEnumerable<DtoTestParticipant> participants)
        {
            // The list is cleared before it is refilled; each item shows the long name and keeps
            // the object in its Tag.
            list.Items.Clear();
            foreach (var participant in participants)
                list.Items.Add(new ListViewItem(participant.Fio.LongFio) {Tag = participant});
        }

        protected override void ReadOnlyChanged()
        {
            // Read-only mode only disables the two buttons; the lists can still be browsed.
            addButton.Enabled = removeButton.Enabled = !readOnly;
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
}
