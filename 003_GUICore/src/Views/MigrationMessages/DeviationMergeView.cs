/*
 * A side-by-side dialog for one pupil's four kinds of deviation: read-only boxes show the card's
 * values, and combos offer the message's values to choose from. The presenter fills each combo's
 * list first, then sets the old texts and the new selections; its OK and Cancel handlers close the
 * hosting form through DialogResult. Development is handled apart from the other three kinds: its
 * items are DevelopmentDeviationTypeEx entries looked up by key, with a "none" text entry in first
 * place that stands for null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.MigrationMessages
{
    /// <summary>
    /// The merge of a pupil's deviations: beside each kind the card's value and, to choose, the one
    /// the message brought.
    /// </summary>
    public class DeviationMergeView : DocumentViewBase, IDeviationMergeView
    {
        /// <summary>The development choice of "none".</summary>
        private const string None = "не задано";

        private readonly TextBox oldBehavior = Old(), oldDevelopment = Old(), oldHealth = Old(), oldInvalid = Old();
        private readonly ComboBox newBehavior = FormFields.Combo(250), newDevelopment = FormFields.Combo(250), newHealth = FormFields.Combo(250), newInvalid = FormFields.Combo(250);

        public DeviationMergeView()
        {
            Size = new Size(720, 200);
            // Headers over the two value columns; they are given no control of their own.
            FormFields.Field(this, 10, 180, "В карточке", 0, null);
            FormFields.Field(this, 10, 450, "В сообщении", 0, null);
            // A flat list in groups of three: label text, old box, new combo.
            object[] rows = { "Отклонения в поведении", oldBehavior, newBehavior, "Отклонения в развитии", oldDevelopment, newDevelopment,
                                "Особенности здоровья", oldHealth, newHealth, "Инвалидность", oldInvalid, newInvalid };
            // Row r = i / 3 sits at y = 35 + 30·r. For i = 9, the disability row, r is 3 and y is
            // 125, and its combo goes at x 450 on the same line.
            for (int i = 0; i < rows.Length; i += 3)
            {
                FormFields.Field(this, 35 + i / 3 * 30, 10, (string) rows[i], 180, (Control) rows[i + 1]);
                ((Control) rows[i + 2]).Location = new Point(450, 35 + i / 3 * 30);
                Controls.Add((Control) rows[i + 2]);
            }
            var ok = new Button { Text = "OK", Location = new Point(540, 160) };
            var cancel = new Button { Text = "Отмена", Location = new Point(625, 160) };
            ok.Click += (sender, e) => { if (OkPressed != null) OkPressed(); };
            cancel.Click += (sender, e) => { if (CancelPressed != null) CancelPressed(); };
            Controls.AddRange(new Control[] { ok, cancel });
            Presenter = new DeviationMergeViewPresenter(this);
        }

        private static TextBox Old()
        {
            return new TextBox { Width = 250, ReadOnly = true };
        }

        private static void Fill(ComboBox combo, IEnumerable items)
        {
            combo.Items.Clear();
            foreach (var item in items) combo.Items.Add(item);
        }

        private static string TextOf(object item)
        {
            // A null value shows as empty text.
            return item == null ? string.Empty : item.ToString();
        }

        private DevelopmentDeviationTypeEx Development(DevelopmentDeviationType? key)
        {
            // Matches by Key among the combo's items, so it finds nothing before the list is set.
            // OfType skips the "none" string.
            return newDevelopment.Items.OfType<DevelopmentDeviationTypeEx>().FirstOrDefault(d => d.Key.Equals(key));
        }

        public event Action OkPressed;

        public event Action CancelPressed;

        public BehaviorDeviationType OldBehaviorDeviationType { set { oldBehavior.Text = TextOf(value); } }

        public BehaviorDeviationType NewBehaviorDeviationType
        {
            get { return (BehaviorDeviationType) newBehavior.SelectedItem; }
            set { newBehavior.SelectedItem = value; }
        }

        public IList<BehaviorDeviationType> BehaviorDeviationTypeList { set { Fill(newBehavior, value); } }

        /// <summary>
        /// Shown by the list's text: set after the list.
        /// </summary>
        public DevelopmentDeviationType? OldDevelopmentDeviationType { set { oldDevelopment.Text = value == null ? None : TextOf(Development(value)); } }

        public DevelopmentDeviationType? NewDevelopmentDeviationType
        {
            get
            {
                var item = newDevelopment.SelectedItem as DevelopmentDeviationTypeEx;
                // The "none" string fails the cast, so choosing it returns null.
                return item == null ? (DevelopmentDeviationType?) null : item.Key;
            }
            // Null selects the "none" entry that the list setter inserted; any other value is
            // looked up by key.
            set { newDevelopment.SelectedItem = value == null ? (object) None : Development(value); }
        }

        /// <summary>
        /// "None" comes first.
        /// </summary>
        public IList<DevelopmentDeviationTypeEx> DevelopmentDeviationTypeList
        {
            set
            {
                Fill(newDevelopment, value);
                // Inserted after filling, so index 0 is always "none" and the real kinds follow
                // from index 1.
                newDevelopment.Items.Insert(0, None);
            }
        }

        public HealthDeviationType OldHealthDeviationType { set { oldHealth.Text = TextOf(value); } }

        public HealthDeviationType NewHealthDeviationType
        {
            get { return (HealthDeviationType) newHealth.SelectedItem; }
            set { newHealth.SelectedItem = value; }
        }

        public IList<HealthDeviationType> HealthDeviationTypeList { set { Fill(newHealth, value); } }

        public InvalidType OldInvalidType { set { oldInvalid.Text = TextOf(value); } }

        public InvalidType NewInvalidType
        {
            get { return (InvalidType) newInvalid.SelectedItem; }
            set { newInvalid.SelectedItem = value; }
        }

        public IList<InvalidType> InvalidTypeList { set { Fill(newInvalid, value); } }

        /// <summary>
        /// Closes the dialog the view is shown in.
        /// </summary>
        public DialogResult DialogResult
        {
            set
            {
                // When the view is on no form, nothing happens.
                var form = FindForm();
                if (form != null) form.DialogResult = value;
            }
        }
    }
}
