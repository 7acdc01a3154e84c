/*
 * Edits the after-school data of the pupil card in three groups, each with an activity list and a
 * document list; the full-school group also has a medal box. The presenter, created last, fills
 * the lists through the write-only *List properties, shows or hides groups through the Show*
 * properties and reads the selections back. Every change of a selection or of the medal box calls
 * FireValidate. Activity lists bind their items directly, while document lists bind
 * GraduateDocumentTypeEx items and are read by their Key.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.AdditionalInfo
{
    /// <summary>
    /// The additional tab of the pupil card: what the pupil did after basic, full and correction
    /// school, and the document received, each in its own group.
    /// </summary>
    public class AdditionalInfoView : EditableDocumentView, IAdditionalInfoView
    {
        /// <summary>
        /// A static helper makes the group boxes because field initializers can reach only static
        /// members. For the same reason the combo boxes, which each need a group, are created in
        /// the constructor.
        /// </summary>
        private readonly GroupBox basicGroup = group("После основной школы");
        private readonly GroupBox fullGroup = group("После полной школы");
        private readonly GroupBox corrGroup = group("После коррекционной школы");
        private readonly ComboBox basicActivity;
        private readonly ComboBox basicDocument;
        private readonly ComboBox fullActivity;
        private readonly ComboBox fullDocument;
        /// <summary>
        /// Placed at y 78, below the document row at 50, which is why the full group is made 105
        /// high instead of the helper's 80.
        /// </summary>
        private readonly CheckBox fullMedal = new CheckBox { Text = "Медаль вручена", Location = new Point(130, 78), AutoSize = true };
        private readonly ComboBox corrActivity;
        private readonly ComboBox corrDocument;

        public AdditionalInfoView()
        {
            basicActivity = combo(basicGroup, 20, "Деятельность");
            basicDocument = combo(basicGroup, 50, "Документ");
            fullActivity = combo(fullGroup, 20, "Деятельность");
            fullDocument = combo(fullGroup, 50, "Документ");
            corrActivity = combo(corrGroup, 20, "Деятельность");
            corrDocument = combo(corrGroup, 50, "Документ");
            Size = new Size(480, 340);
            fullGroup.Controls.Add(fullMedal);
            fullGroup.Height = 105;
            // The top-down flow stacks the groups. A group hidden by a Show* property takes no
            // room, so the groups below it move up.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
            panel.Controls.AddRange(new Control[] { basicGroup, fullGroup, corrGroup });
            Controls.Add(panel);
            // A change in any of the six lists calls FireValidate, including a change made from
            // code.
            foreach (var comboBox in new[] { basicActivity, basicDocument, fullActivity, fullDocument, corrActivity, corrDocument })
            {
                comboBox.SelectedIndexChanged += (sender, e) => FireValidate();
            }
            fullMedal.CheckedChanged += (sender, e) => FireValidate();
            Presenter = new AdditionalInfoPresenter(this);
        }

        private static GroupBox group(string text)
        {
            // 450 wide and 80 high, which leaves room for two rows, each a label and a 300-wide
            // combo at x 130.
            return new GroupBox { Text = text, Width = 450, Height = 80 };
        }

        private static ComboBox combo(GroupBox owner, int top, string caption)
        {
            // DropDownList allows only items from the list. The label sits 3 pixels lower than its
            // combo so the two texts line up; for example, a combo at top 20 gets a label at 23.
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text", Location = new Point(130, top), Width = 300 };
            owner.Controls.Add(new Label { Text = caption, Location = new Point(10, top + 3), AutoSize = true });
            owner.Controls.Add(comboBox);
            return comboBox;
        }

        private static void setDocuments(ComboBox comboBox, IList<GraduateDocumentTypeEx> list)
        {
            // ValueMember is set after the data source, so SelectedValue is each item's Key. The
            // document getters cast that Key to GraduateDocumentType?, and the setters select an
            // item by it.
            comboBox.DataSource = list;
            comboBox.ValueMember = "Key";
        }

        protected override void ReadOnlyChanged()
        {
            // Only the editors are disabled; the groups and their captions stay visible.
            foreach (var control in new Control[] { basicActivity, basicDocument, fullActivity, fullDocument, fullMedal, corrActivity, corrDocument })
            {
                control.Enabled = !readOnly;
            }
        }

        public bool ShowAfterBasicSchool
        {
            set { basicGroup.Visible = value; }
        }

        public bool ShowAfterFullSchool
        {
            set { fullGroup.Visible = value; }
        }

        public bool ShowAfterCorrSchool
        {
            set { corrGroup.Visible = value; }
        }

        public AfterSchoolActivityType AfterBasicSchoolActivity
        {
            get { return (AfterSchoolActivityType) basicActivity.SelectedItem; }
            set { basicActivity.SelectedItem = value; }
        }

        public IList<AfterSchoolActivityType> AfterBasicSchoolActivityList
        {
            set { basicActivity.DataSource = value; }
        }

        public GraduateDocumentType? AfterBasicGraduatedDocument
        {
            // Null when no item is selected.
            get { return (GraduateDocumentType?) basicDocument.SelectedValue; }
            set { basicDocument.SelectedValue = value; }
        }

        public IList<GraduateDocumentTypeEx> AfterBasicGraguatedDocumentList
        {
            set { setDocuments(basicDocument, value); }
        }

        public AfterSchoolActivityType AfterFullSchoolActivity
        {
            get { return (AfterSchoolActivityType) fullActivity.SelectedItem; }
            set { fullActivity.SelectedItem = value; }
        }

        public IList<AfterSchoolActivityType> AfterFullSchoolActivityList
        {
            set { fullActivity.DataSource = value; }
        }

        public GraduateDocumentType? AfterFullGraduatedDocument
        {
            get { return (GraduateDocumentType?) fullDocument.SelectedValue; }
            set { fullDocument.SelectedValue = value; }
        }

        public IList<GraduateDocumentTypeEx> AfterFullGraguatedDocumentList
        {
            set { setDocuments(fullDocument, value); }
        }

        public bool AfterFullIsMedalHand
        {
            get { return fullMedal.Checked; }
            set { fullMedal.Checked = value; }
        }

        public AfterSchoolActivityType AfterCorrSchoolActivity
        {
            get { return (AfterSchoolActivityType) corrActivity.SelectedItem; }
            set { corrActivity.SelectedItem = value; }
        }

        public IList<AfterSchoolActivityType> AfterCorrSchoolActivityList
        {
            set { corrActivity.DataSource = value; }
        }

        public GraduateDocumentType? AfterCorrGraduatedDocument
        {
            get { return (GraduateDocumentType?) corrDocument.SelectedValue; }
            set { corrDocument.SelectedValue = value; }
        }

        public IList<GraduateDocumentTypeEx> AfterCorrGraguatedDocumentList
        {
            set { setDocuments(corrDocument, value); }
        }
    }
}
