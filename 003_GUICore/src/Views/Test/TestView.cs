/*
 * Edits a test's header fields and lets the TestViewPresenter made in the constructor check them.
 * Any field change asks for validation, and the errors return to the fields through errorProvider
 * bindings keyed by property name. The choices have to be loaded through ParticipantsTypes and
 * SubjectsList before ParticipantsType and Subjects pick among them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.Test
{
    /// <summary>
    /// A test's header: code, names, the classes that take it, its period and its subjects.
    /// </summary>
    public class TestView : EditableDocumentView, ITestView
    {
        private readonly TextBox codeBox = new TextBox();
        private readonly TextBox textBox = new TextBox();
        private readonly TextBox shortTextBox = new TextBox();
        private readonly ComboBox participantsTypeBox = new ComboBox {DropDownStyle = ComboBoxStyle.DropDownList};
        private readonly NullableDateTimePicker beginDatePicker = new NullableDateTimePicker();
        private readonly NullableDateTimePicker endDatePicker = new NullableDateTimePicker();
        /// <summary>
        /// DisplayMember shows each subject's Text; CheckOnClick toggles a check with one click.
        /// </summary>
        private readonly CheckedListBox subjectsBox = new CheckedListBox {DisplayMember = "Text", CheckOnClick = true};

        public TestView()
        {
            Size = new Size(520, 330);
            // Fields are stacked 30 pixels apart from the top.
            AddField("Код", codeBox, 10);
            AddField("Полное наименование", textBox, 40);
            AddField("Краткое наименование", shortTextBox, 70);
            AddField("Тип классов-участников", participantsTypeBox, 100);
            AddField("Начало", beginDatePicker, 130);
            AddField("Окончание", endDatePicker, 160);
            AddField("Предметы", subjectsBox, 190);
            // The subjects list is the last field and is made taller than the others.
            subjectsBox.Height = 130;
            // Errors reported under these property names show beside the bound controls.
            errorProvider.BindControl("Code", codeBox);
            errorProvider.BindControl("Text", textBox);
            errorProvider.BindControl("ShortText", shortTextBox);
            errorProvider.BindControl("ParticipantsType", participantsTypeBox);
            errorProvider.BindControl("BeginDate", beginDatePicker);
            errorProvider.BindControl("EndDate", endDatePicker);
            errorProvider.BindControl("Subjects", subjectsBox);
            codeBox.TextChanged += Validate;
            textBox.TextChanged += Validate;
            shortTextBox.TextChanged += Validate;
            participantsTypeBox.SelectedIndexChanged += Validate;
            beginDatePicker.ValueChanged += Validate;
            endDatePicker.ValueChanged += Validate;
            // The check changes after ItemCheck, so validation waits until it is done.
            subjectsBox.ItemCheck += (sender, e) => { if (IsHandleCreated) BeginInvoke(new Action(FireValidate)); };
            Presenter = new TestViewPresenter(this);
        }

        private void AddField(string caption, Control control, int top)
        {
            FormFields.Field(this, top, 10, caption, 170, control);
            // The width is set after placement, so every field ends up 320 wide.
            control.Width = 320;
        }

        private void Validate(object sender, EventArgs e)
        {
            FireValidate();
        }

        protected override void ReadOnlyChanged()
        {
            // Only the view's direct controls are switched; labels stay enabled so that they keep
            // their normal look.
            foreach (Control control in Controls)
                if (!(control is Label))
                    control.Enabled = !readOnly;
        }

        public string Code
        {
            get { return codeBox.Text; }
            set { codeBox.Text = value; }
        }

        public new string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public string ShortText
        {
            get { return shortTextBox.Text; }
            set { shortTextBox.Text = value; }
        }

        public IList<TestParticipantsTypeEx> ParticipantsTypes
        {
            set
            {
                participantsTypeBox.Items.Clear();
                // Items.AddRange takes an object array, hence the cast.
                participantsTypeBox.Items.AddRange(value.ToArray<object>());
            }
        }

        public TestParticipantsTypeEx ParticipantsType
        {
            get { return (TestParticipantsTypeEx)participantsTypeBox.SelectedItem; }
            // The item is chosen by equality with an entry already loaded through
            // ParticipantsTypes.
            set { participantsTypeBox.SelectedItem = value; }
        }

        public DateTime? BeginDate
        {
            get { return beginDatePicker.Value; }
            set { beginDatePicker.Value = value; }
        }

        public DateTime? EndDate
        {
            get { return endDatePicker.Value; }
            set { endDatePicker.Value = value; }
        }

        public IList<DtoEgeSubject> SubjectsList
        {
            set
            {
                subjectsBox.Items.Clear();
                subjectsBox.Items.AddRange(value.ToArray<object>());
            }
        }

        public IList<DtoEgeSubject> Subjects
        {
            // The checked subjects are returned in the list's order.
            get { return subjectsBox.CheckedItems.Cast<DtoEgeSubject>().ToList(); }
            set
            {
                // Every listed subject is checked exactly when value contains it; subjects in
                // value that are not listed are ignored. Each change raises ItemCheck and so a
                // validation.
                for (int i = 0; i < subjectsBox.Items.Count; i++)
                    subjectsBox.SetItemChecked(i, value.Contains((DtoEgeSubject)subjectsBox.Items[i]));
            }
        }
    }
}
