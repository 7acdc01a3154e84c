using System;
using GUI.Core.Commands;
using GUI.Core.Documents;

namespace GUI.Core.Views.TimeView
{
    /// <summary>
    /// Edits the DateTimeWrapperForTimeView that TimeCommand hands in: saving writes the chosen
    /// time into it, the reset button sets its ResetTime.
    /// </summary>
    public class TimeViewPresenter : EditableDocument
    {
        private readonly ITimeView view;
        private DateTimeWrapperForTimeView wrapper;

        public TimeViewPresenter(ITimeView view) : base(view)
        {
            this.view = view;
            view.ResetTimeEvent += onResetTime;
        }

        private void onResetTime(object sender, EventArgs e)
        {
            wrapper.ResetTime = true;
        }

        public override string Title
        {
            get { return "Перевод часов"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            wrapper = (DateTimeWrapperForTimeView) obj;
            view.DateTime = wrapper.DateTime;
        }

        public override object ReallySaveDocument()
        {
            wrapper.DateTime = view.DateTime;
            return wrapper;
        }
    }
}
