/*
 * Shows mark statistics in a grid under a drop-down of mark types. The presenter created in the
 * constructor fills both through the write-only properties and listens to StandardMarkTypeChanged.
 * The filling flag keeps the presenter's own changes to the combo box from being reported back as
 * user choices, so setting the list or the selection does not load the statistics again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.ProverimCom;

namespace GUI.Core.Views.ProverimCom
{
    /// <summary>
    /// The statistics of marks: a mark type to choose above a grid of its lines.
    /// </summary>
    public class ProverimComStatView : Documents.DocumentViewBase, IProverimComStatView
    {
        private readonly ComboBox markTypes = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 250, Left = 3, Top = 3 };
        private readonly DataGridView grid = new DataGridView
            {
                ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
        /// <summary>
        /// True while the presenter replaces the items or the selection, because
        /// SelectedIndexChanged fires during those changes and must not raise
        /// StandardMarkTypeChanged.
        /// </summary>
        private bool filling;

        public ProverimComStatView()
        {
            Size = new System.Drawing.Size(600, 400);
            grid.SetBounds(3, 30, 594, 367);
            Controls.Add(markTypes);
            Controls.Add(grid);
            markTypes.SelectedIndexChanged += delegate
                {
                    // With no item selected the event carries null, which the presenter reads as
                    // every standard mark type.
                    if (!filling && StandardMarkTypeChanged != null)
                        StandardMarkTypeChanged(markTypes.SelectedItem == null ? (StandardMarkType?)null : ((StandardMarkTypeEx)markTypes.SelectedItem).Key);
                };
            Presenter = new ProverimComStatViewPresenter(this);
        }

        public IList<ProverimComStat> Stat
        {
            set { grid.DataSource = value.ToList(); }
        }

        public IList<StandardMarkTypeEx> StandardMarkTypes
        {
            set
            {
                filling = true;
                markTypes.Items.Clear();
                markTypes.Items.AddRange(value.Cast<object>().ToArray());
                filling = false;
            }
        }

        public StandardMarkType? StandardMarkType
        {
            set
            {
                filling = true;
                // A value that is not among the items, or null, finds no match, and the selection
                // is cleared.
                markTypes.SelectedItem = markTypes.Items.Cast<StandardMarkTypeEx>().FirstOrDefault(t => t.Key == value);
                filling = false;
            }
        }

        public event Action<StandardMarkType?> StandardMarkTypeChanged;
    }
}
