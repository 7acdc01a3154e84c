/*
 * Puts nullable WinForms controls through values, including null, and checks what they report and
 * show. The date picker and numeric box show empty text for null, the text box reports null for
 * empty text, and the check box shows null as unchecked. A click or a step up from null gives a
 * real value again.
 */
using System;
using System.Windows.Forms;
using VelneLin.NullableControls.Windows;
using Xunit;

namespace Tests.VelneLin
{
    [Collection("VelneLin WinForms")]
    public class NullableControlsTests
    {
        /// <summary>
        /// Adds the control to a new form, shows it and pumps pending messages before the test
        /// runs. The using then disposes the form along with the control.
        /// </summary>
        private static void OnForm(Control control, Action test)
        {
            using (Form form = new Form())
            {
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();
                test();
            }
        }

        [Fact]
        public void DatePickerTakesAnEmptyValueShowsNoDateAndGetsADateBack()
        {
            NullableDateTimePicker picker = new NullableDateTimePicker();
            int changes = 0;
            // Counts ValueChanged, so emptying the value and setting it again can each be checked
            // to raise exactly one event.
            picker.ValueChanged += delegate { changes++; };
            OnForm(picker, () =>
            {
                DateTime date = new DateTime(2008, 5, 22);
                picker.Value = date;
                Assert.Equal(date, picker.Value);
                string dateText = picker.Text;
                // Only part of the text is checked here. The full text is kept to compare after
                // the value is set again.
                Assert.Contains("2008", dateText);

                // Reset, so only changes from here on are counted.
                changes = 0;
                picker.Value = null;
                Assert.Null(picker.Value);
                // Trimmed, because the empty display may still carry padding.
                Assert.Equal("", picker.Text.Trim());
                Assert.Equal(1, changes);

                // The same date as before the value was emptied is a change too.
                picker.Value = date;
                Assert.Equal(date, picker.Value);
                Assert.Equal(dateText, picker.Text);
                Assert.Equal(2, changes);
            });
        }

        [Fact]
        public void NumericBoxTakesAnEmptyValueAndAnEmptiedTextEmptiesIt()
        {
            // Maximum is raised to 300 because NumericUpDown's default maximum of 100 would not
            // hold 170.
            NullableNumericUpDown box = new NullableNumericUpDown { Maximum = 300 };
            OnForm(box, () =>
            {
                box.Value = 170;
                Assert.Equal(170m, box.Value);

                box.Value = null;
                Assert.Null(box.Value);
                Assert.Equal("", box.Text);

                box.Value = 45;
                Assert.Equal("45", box.Text);
                // The user clears the text.
                box.Text = "";
                Assert.Null(box.Value);
                // The user steps up from the empty value.
                box.UpButton();
                // 46 is one step above the 45 held before the text was cleared. The step starts
                // from the last number, not from zero or the minimum.
                Assert.Equal(46m, box.Value);
            });
        }

        [Fact]
        public void TextAndCheckBoxesGiveNullForTheirEmptyValue()
        {
            NullableTextBox textBox = new NullableTextBox();
            NullableCheckBox checkBox = new NullableCheckBox();
            // Empty text reads back as null, not as an empty string.
            textBox.Text = "";
            Assert.Null(textBox.Text);
            textBox.Text = "Иванов";
            Assert.Equal("Иванов", textBox.Text);

            checkBox.Checked = null;
            Assert.Null(checkBox.Checked);
            // A null Checked shows as Unchecked, not as Indeterminate.
            Assert.Equal(CheckState.Unchecked, checkBox.CheckState);
            checkBox.Checked = true;
            Assert.Equal(true, checkBox.Checked);
            // A click on the empty box ticks it.
            checkBox.Checked = null;
            // OnClick is protected on CheckBox, so it is invoked through reflection to run what a
            // user click runs.
            typeof(CheckBox).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(checkBox, new object[] { EventArgs.Empty });
            Assert.Equal(true, checkBox.Checked);
        }
    }
}
