/*
 * Shows the context service's current time as a command caption that ticks and changes color with
 * connection and clock-offset state. Running the command lets the user set or reset that time. It
 * opens a modal time view on a DateTimeWrapperForTimeView; on OK it validates the date against
 * study years and closes all views. It then applies the change, redraws the study-year caption and
 * its own, and refreshes every remaining view.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using Client.Services;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Services.RefreshFilters;
using GUI.Core.Views.TimeView;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;
using GUI.Core.Services;
using Contracts.Services;
using Contracts.Utils;

namespace GUI.Core.Commands
{
    public class TimeCommand : BaseCommand
    {
        private static Timer timer;
        /// <summary>
        /// Set when reading or setting the time hits a SocketException; nothing in this class sets
        /// it back to false, so TextColor stays yellow from then on.
        /// </summary>
        private bool lostConnect;

        public TimeCommand()
        {
            lostConnect = false;
            // Ticks every 1000 ms, and each tick raises OnTextChanged, so the clock caption is
            // re-read once a second.
            timer = new Timer() { Interval = 1000 };
            timer.Tick += timer_Tick;
            timer.Start();
        }

        public IViewService ViewService { private get; set; }
        public Contracts.Services.IContextService ClientContextService { private get; set; }
        public IStudyYearService StudyYearService { private get; set; }

        public override string Text
        {
            get
            {
                string text;

                // A socket failure while reading Now marks the connection lost and reads Now a
                // second time, so the caption still shows a time if that second read succeeds.
                try
                {
                    var now = ClientContextService.Now;
                    // Day without padding, full month name from the current culture, four-digit
                    // year, a literal suffix, then 24-hour time with seconds.
                    text = now.ToString("d MMMM yyyy г. H:mm:ss");
                }
                catch (SocketException)
                {
                    lostConnect = true;
                    text = ClientContextService.Now.ToString("d MMMM yyyy г. H:mm:ss");
                }

                return text;
            }
        }

        public override Color? TextColor
        {
            get
            {
                // Yellow takes precedence once a connection loss has been seen. Otherwise an
                // offset above 3 seconds in either direction gives OrangeRed: a TimeDiff of -4.2 s
                // gives Abs 4.2 > 3, while 3.0 or 2.5 s keeps ControlText.
                return lostConnect
                   ? Color.Yellow
                   : ((Math.Abs(ClientContextService.TimeDiff.TotalSeconds) > 3) ? Color.OrangeRed : SystemColors.ControlText);
            }

        }

        protected override void ReallyRun()
        {
            // The wrapper starts with the current time and ResetTime false, and ReallyRun reads it
            // back after the dialog returns.
            var o = new DateTimeWrapperForTimeView() { DateTime = ClientContextService.Now };
            if (ViewService.ShowModal("TimeView", o, "Перевод часов") == DialogResult.OK)
            {
                try
                {
                    // ResetTime short-circuits the study-year check, so a reset never consults the
                    // study-year service; otherwise a date with no study year shows an error and
                    // nothing changes.
                    if (o.ResetTime || canChangeStudyYear(o.DateTime))
                    {
                        // The check runs before views are closed, so a rejected date leaves open
                        // views alone; if CloseAllViews returns false, the time stays unchanged.
                        if (ViewService.CloseAllViews())
                        {
                            if (o.ResetTime)
                            {
                                ClientContextService.ResetNow();
                            }
                            else
                            {
                                ClientContextService.Now = o.DateTime;
                            }

                            // The study-year caption depends on the current date, so its command
                            // is looked up by name and told to redraw; the cast assumes it derives
                            // from BaseCommand.
                            var command = Spring.WinForms.App.Instance.Commands["StudyYearCommand"];
                            ((BaseCommand)command).OnTextChanged();   
                            OnTextChanged();
                            // The filter accepts every view, so each view the service still holds
                            // reloads for the new time.
                            ViewService.RefreshByFilters(new CustomRefreshFilter(_ => true));
                        }
                    }
                }
                catch (SocketException)
                {
                    // A socket failure during validation, closing or applying the time marks the
                    // connection lost and shows an error box instead of propagating.
                    lostConnect = true;
                    MessageBox.Show("Сервер КИАСУО недоступен", "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private bool canChangeStudyYear(DateTime date)
        {
            // Maps the chosen date to a study-year number and asks the service for that year; a
            // null answer means no study year covers the date.
            var year = Utils.CalcYearNumber(date);
            var studyYear = StudyYearService.GetYearForNumber(year);
            if (studyYear == null)
            {
                MessageBox.Show("Нет учебного года для заданной даты", "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        void timer_Tick(object sender, EventArgs e)
        {
            OnTextChanged();
        }
    }

    /// <summary>
    /// Carries the chosen date and the reset flag between TimeCommand and the modal time view;
    /// ReallyRun reads both back from the same instance after the dialog closes.
    /// </summary>
    public class DateTimeWrapperForTimeView
    {
        public DateTime DateTime { get; set; }

        public bool ResetTime { get; set; }
    }
}
