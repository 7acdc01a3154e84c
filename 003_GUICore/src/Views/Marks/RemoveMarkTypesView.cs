/*
 * Shows mark types as checkable grid rows so the user can pick which to remove. SetList binds a
 * list, and CheckedList reads back the rows the user checked.
 */
using System.Collections.Generic;
using Contracts.DTO;
using GUI.Core.Documents;
using VelneLin;
using VelneLin.Generic;

namespace GUI.Core.Views.Marks {
	public partial class RemoveMarkTypesView : EditableDocumentView, IRemoveMarkTypesView {
		/// <summary>
		/// Shows the Description and ShortText properties as the two grid columns, each with its
		/// own caption.
		/// </summary>
		private readonly ClassDisplayStyle style = new ClassDisplayStyle(new[] { "Description:caption=Длинное название", "ShortText:Короткое название" });

		public RemoveMarkTypesView() {
			InitializeComponent();
			Presenter = new RemoveMarkTypesViewPresenter(this);
		}

		#region Implementation of IRemoveMarkTypesView

		public IList<DtoMarkType> CheckedList {
			get { return markTypesGrid.GetCheckedObjects<DtoMarkType>(); }
		}

		public void SetList(IList<DtoMarkType> markTypes) {
			markTypesGrid.DataSource = new BODataSource<DtoMarkType>(markTypes, style);
		}

		#endregion
	}
}
