using System;
using System.Windows.Forms;
using Client.Services;

namespace GUI.Core.Views.StudyPlan.StudyPlanPad
{
    /// <summary>
    /// The study plan pad: the plan grid with an extra button that copies plans.
    /// </summary>
    public class StudyPlanPadView : StudyPlanPadViewPrototype, IStudyPlanPadView
    {
        public StudyPlanPadView(IconService iconService)
        {
            var copyButton = new ToolStripButton { ToolTipText = "Копировать учебный план", Image = iconService.GetBitmap("BookIcon") };
            copyButton.Click += (sender, e) => { if (CopyStudyPlan != null) CopyStudyPlan(this, e); };
            toolStrip.Items.Add(copyButton);
        }

        public event EventHandler CopyStudyPlan;

        public string DtoBeingEditedName
        {
            get { return Selection.Count > 0 ? Selection[0].Name : null; }
        }
    }
}
