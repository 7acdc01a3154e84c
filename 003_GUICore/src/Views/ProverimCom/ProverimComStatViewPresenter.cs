/*
 * Loads the standard mark types into the statistics view and shows the mark statistics, first for
 * all of them and then for whichever type the view reports as chosen. Each type's rows come from
 * one MarkService call.
 */
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.ProverimCom;
using Contracts.Services;
using GUI.Core.Documents;

namespace GUI.Core.Views.ProverimCom
{
    /// <summary>
    /// Fills the statistics view for the chosen standard mark type; with none chosen, for every one.
    /// </summary>
    public class ProverimComStatViewPresenter : Document
    {
        private readonly IProverimComStatView view;
        private IList<StandardMarkTypeEx> markTypes;

        public ProverimComStatViewPresenter(IProverimComStatView view)
        {
            this.view = view;
            view.StandardMarkTypeChanged += show;
        }

        public IMarkService MarkService { private get; set; }

        public IDictionaryService DictionaryService { private get; set; }

        public override string Title
        {
            get { return "Статистика по Проверим.Ком"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Kept in a field because show(null) needs the list again to query every type.
            markTypes = DictionaryService.GetEnum<StandardMarkType, StandardMarkTypeEx>().Where(t => t.Key.IsStandard()).ToList();
            view.StandardMarkTypes = markTypes;
            view.StandardMarkType = null;
            show(null);
        }

        private void show(StandardMarkType? type)
        {
            // For example, with three standard types and none chosen, GetMarksStat runs three
            // times and the rows are joined in the dictionary's order.
            view.Stat = (type == null ? markTypes.Select(t => t.Key) : new[] { type.Value })
                .SelectMany(t => MarkService.GetMarksStat(t)).ToList();
        }
    }
}
