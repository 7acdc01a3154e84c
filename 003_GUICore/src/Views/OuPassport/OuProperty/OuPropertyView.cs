/*
 * Shows the study schedule section: a drop-down list of schedules above a grid with one row per
 * class. The presenter fills the list, then sets the selection, then the display style, and
 * finally the rows. The style is only stored until the rows are assigned, so it has to be set
 * before them. Changes made in the list or in grid cells are raised as StudyingScheduleChanged and
 * GridItemChanged, which the presenter uses to mark the section dirty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.OuPassport;
using GUI.Core.Documents;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views.OuPassport.OuProperty
{
    /// <summary>
    /// The OU's study schedule: its own, chosen from a list, and its classes' in a grid.
    /// </summary>
    public class OuPropertyView : EditableDocumentView, IOuPropertyView
    {
        /// <summary>
        /// DropDownList lets the user pick only items from the list, and DisplayMember shows each
        /// item's Text property.
        /// </summary>
        private readonly ComboBox scheduleComboBox = new ComboBox
            {
                Location = new Point(150, 10), Width = 250, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text"
            };
        private readonly BODataGridView grid = new BODataGridView { Location = new Point(10, 45), Size = new Size(500, 300) };
        /// <summary>
        /// The style is kept until ClassStudyingShedules builds the data source. Setting it
        /// afterwards does not change a grid that is already bound.
        /// </summary>
        private ClassDisplayStyle style;

        public OuPropertyView()
        {
            Controls.Add(new Label { Text = "Срок обучения", Location = new Point(10, 13), AutoSize = true });
            Controls.Add(scheduleComboBox);
            Controls.Add(grid);
            // SelectedIndexChanged fires for selections made in code as well as by the user, so
            // the presenter filters out the ones it makes while loading.
            scheduleComboBox.SelectedIndexChanged += (sender, e) => { if (StudyingScheduleChanged != null) StudyingScheduleChanged(this, e); };
            grid.CellValueChanged += (sender, e) => { if (GridItemChanged != null) GridItemChanged(this, e); };
            // Committing a cell as soon as it turns dirty makes a checkbox click raise
            // CellValueChanged at once, instead of only when the user leaves the cell.
            grid.CurrentCellDirtyStateChanged += (sender, e) => grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            Presenter = new OuPropertyViewPresenter(this);
        }

        public StudyingSchedule? StudyingSchedule
        {
            get
            {
                var item = scheduleComboBox.SelectedItem as StudyingScheduleEx;
                return item == null ? (StudyingSchedule?)null : item.Key;
            }
            set
            {
                // Clearing the selection first means a null, or a key not in the list, leaves
                // nothing selected. For example, with items for keys A and B and a value of B, the
                // index goes to -1 and then B's item is selected.
                scheduleComboBox.SelectedIndex = -1;
                foreach (StudyingScheduleEx item in scheduleComboBox.Items)
                    if (value != null && item.Key == value.Value)
                        scheduleComboBox.SelectedItem = item;
            }
        }

        public IList<StudyingScheduleEx> StudyingScheduleList
        {
            set
            {
                // Replacing the items also drops any selection, so the schedule has to be set
                // after the list.
                scheduleComboBox.Items.Clear();
                foreach (var item in value) scheduleComboBox.Items.Add(item);
            }
        }

        public ClassDisplayStyle Style
        {
            set { style = value; }
        }

        public IList<DtoSchoolClassStudyingShedule> ClassStudyingShedules
        {
            // A null list clears the grid; any other list is bound using the style stored earlier.
            set { grid.DataSource = value == null ? null : new BODataSource<DtoSchoolClassStudyingShedule>(value, style); }
        }

        public event EventHandler StudyingScheduleChanged;

        public event EventHandler GridItemChanged;

        public override void OnSaving()
        {
            // EndEdit pushes a cell that is still being edited into its row before the base save
            // runs.
            grid.EndEdit();
            base.OnSaving();
        }
    }
}
