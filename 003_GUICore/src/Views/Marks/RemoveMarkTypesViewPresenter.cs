/*
 * Loads a CustomMarkTypeList into the view and, on save, replaces its MarkTypes with the rows the
 * user checked, returning the same list object. ReallyLoadDocument must run before
 * ReallySaveDocument, which writes into the stored list.
 */
using Contracts.DTO;
using GUI.Core.Documents;

namespace GUI.Core.Views.Marks {
	public class RemoveMarkTypesViewPresenter : EditableDocument {
		private const string title = "Удаление оценок";
		private readonly IRemoveMarkTypesView view;
		private CustomMarkTypeList list;

		public RemoveMarkTypesViewPresenter(IRemoveMarkTypesView view) : base(view) {
			this.view = view;
		}

		public override object ReallySaveDocument() {
			list.MarkTypes = view.CheckedList;
			return list;
		}

		public override string Title {
			get { return title; }
		}

		protected override void ReallyLoadDocument(object obj) {
			list = (CustomMarkTypeList) obj;
			view.SetList(list.MarkTypes);
		}
	}
}
