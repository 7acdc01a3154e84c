/*
 * Drives a class's marks grid for one lesson. It checks privileges, loads the marks from
 * MarkService, wraps them in a StudentWithMarksCollection, and shows or hides mark and absence
 * columns by the chosen style. Adding or removing custom mark types edits every student's mark
 * dictionary in place, marks the document dirty and rebuilds the collection through RefreshData.
 * Saving writes the students back into the loaded DTO and sends it to MarkService. The service
 * properties must be set before loading, and loading must run before any click handler or style
 * change uses the loaded state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.WinForms.Events;

namespace GUI.Core.Views.Marks {
	public class SchoolClassMarksViewPresenter : EditableDocument {
		private readonly ISchoolClassMarksView view;
		private StudentWithMarksCollection marksCollection;
		private MarksViewStyle currentStyle;
		private DtoSchoolClassMarks schoolClassMarks;
		private MarkInfo markInfo;
		/// <summary>
		/// Key for the next new custom mark type. It starts at -1 and goes down by one on each add
		/// click, so it stays negative.
		/// </summary>
		private long currentKey = -1;

		public IIconService IconService { private get; set; }
		public IMarkService MarkService { private get; set; }
		public IViewService ViewService { private get; set;}
		public ISchoolClassService SchoolClassService { private get; set; }

		public SchoolClassMarksViewPresenter(ISchoolClassMarksView view) : base(view) {
			this.view = view;
			view.MarksViewStyleChanged += MarskViewStyleChanged;
			view.AddNewMarkTypeClick += OnNewMarkTypeClick;
			view.DeleteCustomMarkTypeClick += OnDeleteCustomMarkTypeClick;
		}

		private void OnDeleteCustomMarkTypeClick(object sender, EventArgs e) {
			if (isReadOnly) return;
			// Custom mark types are read from the first student only, so with no students there is
			// nothing to offer.
			if (schoolClassMarks.Marks.Count == 0) return;
			var dto = schoolClassMarks.Marks[0];
			var customMarkTypeList = dto.Marks
				.Where(t => !t.Value.DtoMarkType.StandardMarkType.IsStandard()).Select(t => t.Value.DtoMarkType)
				.ToList();
			if (customMarkTypeList.Count == 0)
				return;
			var removeMarkTypes = new CustomMarkTypeList { MarkTypes = customMarkTypeList };
			var view = new RemoveMarkTypesView();
			// When the dialog's presenter saves, it replaces removeMarkTypes.MarkTypes with the
			// checked rows, so the loop below removes only the types the user checked.
			if (ViewService.ShowModal(view, (object)removeMarkTypes) == System.Windows.Forms.DialogResult.OK) {
				foreach (var markType in removeMarkTypes.MarkTypes)
					foreach (var studentWithMarks in schoolClassMarks.Marks) {
						// Iterates over a copy because removing keys from a Dictionary while
						// enumerating it throws InvalidOperationException.
						var dictionary = new Dictionary<long, DtoStudentMark>(studentWithMarks.Marks);
						foreach (var studentMark in dictionary)
							if (studentMark.Value.DtoMarkType == markType)
								studentWithMarks.Marks.Remove(studentMark.Key);
					}
				IsDirty = true;
				RefreshData();
			}
		}

		private void OnNewMarkTypeClick(object sender, EventArgs e) {
			if (isReadOnly) return;
			var markType = new DtoMarkType
			               	{
			               		LessonId = markInfo.LessonId,
			               		StandardMarkType = StandardMarkType.NotStandard
			               	};
			if (ViewService.ShowModal(new NewMarkTypeView(), (object)markType) == System.Windows.Forms.DialogResult.OK) {
				// The new type's Id and the dictionary key of its empty mark in every student are
				// the same negative number.
				markType.Id = currentKey;
				foreach (var studentWithMarks in schoolClassMarks.Marks)
					studentWithMarks.Marks.Add(currentKey, new DtoStudentMark { Caption = markType.ShortText, DtoMarkType = markType, Value = MarkValue.EmptyMark });
			}
			// Runs whether or not the dialog returned OK, so each click uses up one key and sets
			// IsDirty.
			currentKey--;
			IsDirty = true;
			RefreshData();
		}

		private void MarskViewStyleChanged(object sender, EventArgs<MarksViewStyle> e) {
			SetStyle(e.Data);
		}

		private void SetStyle(MarksViewStyle style) {
			currentStyle = style;
			// Column 0 is the student name column and is shown in every style.
			var columns = new List<int>{0};
			switch (style) {
				case MarksViewStyle.Marks:
					columns.AddRange(marksCollection.MarkColumns);
					break;
				case MarksViewStyle.Absence:
					columns.AddRange(marksCollection.AbsenceColumns);
					break;
				case MarksViewStyle.MarksAndAbsence:
					columns.AddRange(marksCollection.MarkColumns);
					columns.AddRange(marksCollection.AbsenceColumns);
					break;
				default:
					// Any style other than the three listed throws.
					throw new Exception("Нет такого MarkViewStyle");
			}
			view.ShowColumns(columns);
		}

		#region Overrides of Document

		public override object ReallySaveDocument() {
			// MarksList is the collection's underlying list, which wraps schoolClassMarks.Marks as
			// built in RefreshData.
			schoolClassMarks.Marks = marksCollection.MarksList;
			MarkService.SaveMarksForSchoolClass(schoolClassMarks);
			IsDirty = false;
			return null;
		}

		private string title = "Not set";
		public override string Title {
			get { return title; }
		}

		protected override void ReallyLoadDocument(object obj) {
			markInfo = (MarkInfo) obj;
			// Opening requires unlimited edit rights, or class-limited edit rights for a class
			// whose class master is the current user. Anyone else gets
			// InsufficientPrivilegeException.
			if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.MarksUnlimitedEdit)
			    || (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.MarksClassLimitedEdit)
			        && SchoolClassService.IsCurrentUserClassMaster(markInfo.SchoolClassId))) {

				view.AddCustomMarkTypeIcon = IconService.GetBitmap("AddIcon");
				view.RemoveCustomMarkTypeIcon = IconService.GetBitmap("DeleteIcon");

				long lessonId = markInfo.LessonId;
				var isExtern = markInfo.LessonType == LessonType.Extern;
				// For example, a regular lesson with id 42 gives "ClassName - LessonName^42". An
				// extern lesson gets a fixed prefix before the class name.
				title = string.Format("{0}{1} - {2}^{3}", isExtern ? "Экстернат " : string.Empty, markInfo.SchoolClassName, markInfo.LessonName, lessonId);
				// Extern lessons are fetched by lesson id alone, without the class id.
				if (!isExtern)
					schoolClassMarks = MarkService.GetMarksForSchoolClass(markInfo.SchoolClassId, lessonId);
				else
					schoolClassMarks = MarkService.GetMarksForExternLesson(lessonId);
				RefreshData();
				// Set after the data is shown. The document stays editable with unlimited read
				// rights, or with class- or extern-limited read rights when the user is also this
				// class's master. Otherwise it is read-only, and the add and delete handlers
				// return at once.
				IsReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.MarksUnlimitedRead) && (!RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.MarksClassLimitedRead, Privilege.MarksExternLimitedRead) || !SchoolClassService.IsCurrentUserClassMaster(markInfo.SchoolClassId));
			}
			else
				throw new InsufficientPrivilegeException("Не хватает привилегий!");
		}

		private void RefreshData() {
			// A new collection is built each time because its columns and column lists are
			// computed once, in its constructor, from the first student's marks.
			marksCollection = new StudentWithMarksCollection(schoolClassMarks);
			view.SetMarks(marksCollection);
			// Reapplies the current style so that column visibility matches the rebuilt column
			// lists.
			SetStyle(currentStyle);
			var columns = new List<int> { 0 };
			// Column 0 gets LightGray and every absence column gets PeachPuff.
			view.SetColumnsColor(columns, Color.Empty, Color.LightGray);
			view.SetColumnsColor(marksCollection.AbsenceColumns, Color.Empty, Color.PeachPuff);
		}

		#endregion
	}
}
