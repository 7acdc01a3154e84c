/*
 * Shows EGE statistics in a grid with its toolbar hidden. Load ignores its argument and fetches
 * the statistics from OuService. Save sends the whole grid list back through OuService and returns
 * null instead of the list, with no Validate call.
 */
using System.Collections.Generic;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.Services;
using VelneLin;

namespace GUI.Core.Views.EgeStatistic
{
    public class EgeStatisticViewPresenter : BaseGridViewPresenter<DtoEgeStatistic>
    {
        public IOuService OuService { private get; set; }

        public override string Title
        {
            get { return "Статистика ЕГЭ"; }
        }

        public EgeStatisticViewPresenter()
        {
            Style = new ClassDisplayStyle(
                new FieldDefinition("Subject", "Предмет", true),
                new FieldDefinition("Participants", "Участников", false),
                new FieldDefinition("Passed", "Сдало", false),
                new FieldDefinition("Average", "Средний бал", false));
        }

        public override IBaseGridView<DtoEgeStatistic> View
        {
            set
            {
                // The base setter wires the view first, and then the toolbar is hidden, so the
                // base add and remove handlers have no toolbar buttons to trigger them.
                base.View = value;
                if (view != null)
                {
                    view.ToolbarVisible = false;
                }
            }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The object passed to the load is not used. The data always comes from OuService.
            IList<DtoEgeStatistic> statistic = OuService.GetEgeStatistic();
            view.DataList = statistic;
        }

        public override object ReallySaveDocument()
        {
            OuService.SaveEgeStatistic(view.DataList);
            return null;
        }
    }
}
