/*
 * Edits the student groups of one school class. ReallyLoadDocument keeps the loaded
 * DtoSchoolClassGroups and fills the view with its class students and groups. The view's event
 * handlers then change dtoGroups.Groups and each group's Students list in place and set IsDirty,
 * and ReallySaveDocument returns that same object. Most handlers return at once when the document
 * is read-only; group selection and the show-all toggle still work. Every handler reads dtoGroups,
 * so a load must come before any view event is handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using Iesi.Collections.Generic;
using VelneLin;

namespace GUI.Core.Views.SchoolClass.Groups
{
	public class GroupsViewPresenter: EditableDocument
	{
		private readonly IGroupsView view;
		/// <summary>
		/// The loaded document, changed in place and returned on save; null until
		/// ReallyLoadDocument runs.
		/// </summary>
		private DtoSchoolClassGroups dtoGroups;
		private const string title = "Группы";

		/// <summary>
		/// A one-item list holding the loaded class, passed to every group edit dialog.
		/// </summary>
		private IList<DtoSchoolClass> schoolClasses;

		public IDictionaryService DictionaryService
		{
			private get;
			set;
		}

		public IViewService ViewService
		{
			private get;
			set;
		}

		public IStudentGroupService StudentGroupService
		{
			private get;
			set;
		}

		private IIconService iconService;

		/// <summary>
		/// Set while the base constructor configures the presenter, before the view is kept; the
		/// constructor hands it on then.
		/// </summary>
		public IIconService IconService
		{
			set
			{
				iconService = value;
				if (this.view != null) this.view.IconService = value;
			}
		}

		public GroupsViewPresenter(IGroupsView view): base(view)
		{
			this.view = view;
			if (iconService != null) view.IconService = iconService;

			// Groups grid columns: the group name and its student count.
			view.GroupsStyle = new ClassDisplayStyle(new[]
			{
					"GroupName:Caption=Название",
					"Count:Caption=Учеников"
			});
			// Students grid columns; Sex is a dictionary cell whose choices come from
			// DictionaryService, so that service must be set before the grid asks for them.
			view.StudentsStyle = new ClassDisplayStyle(new object[]
			{
					"Fio:Caption=ФИО",
					new FieldDefinition("Sex", "Пол", false, CellStyle.Dictionary, SexDictionarySourceDelegate, "Key", "Text"),
					"BirthYear:Caption=Год"
			});

			view.OnCreateComplementGroup += view_OnCreateComplementGroup;
			view.OnCreateGroup += view_OnCreateGroup;
			view.OnGroupSelected += view_OnGroupSelected;
			view.OnRemoveGroup += view_OnRemoveGroup;
			view.OnShowAllClassStudentsChanged += view_OnShowAllClassStudentsChanged;
			view.OnStudentCheckChanged += view_OnStudentCheckChanged;
			// This second handler on the same event has no read-only or selection check, so any
			// check change marks the document dirty.
			view.OnStudentCheckChanged += view_OnDirtyChange;
			view.OnEditGroupProperties += view_OnEditGroupProperties;
		}

		private void view_OnDirtyChange(object sender, EventArgs e)
		{
			IsDirty = true;
		}

		private System.Collections.IEnumerable SexDictionarySourceDelegate()
		{
			return DictionaryService.GetEnum<Sex, SexEx>();
		}

		private void view_OnEditGroupProperties(object sender, EventArgs e)
		{
			if (IsReadOnly)
			{
				return;
			}
			var group = view.SelectedGroup;
			if (group != null)
			{
				var data = new DtoEditStudentGroupWithStudents(group, schoolClasses, dtoGroups.Groups);
				// The dialog gets the selected group object itself; the document becomes dirty
				// only on OK and only for a group that is not the default one.
				if (ViewService.ShowModal("EditGroupView", data, "Редактирование группы") == DialogResult.OK &&
				    !group.IsDefault)
				{
					IsDirty = true;
				}
			}
		}

		private void view_OnStudentCheckChanged(object sender, ButtonStateEventArgs e)
		{
			if (IsReadOnly)
			{
				return;
			}
			var group = view.SelectedGroup;
			if (group != null)
			{
				DtoStudent student = (DtoStudent) e.Obj;
				switch (e.ButtonState)
				{
					// The Contains checks keep Students free of duplicates; any state other than
					// Checked or Normal throws.
					case ButtonState.Checked:
						if (!group.Students.Contains(student))
						{
							group.Students.Add(student);
						}
						break;
					case ButtonState.Normal:
						if (group.Students.Contains(student))
						{
							group.Students.Remove(student);
						}
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
				// Delete is enabled once the last student is unchecked, and the redraw refreshes
				// the group's Count cell.
				view.AllowDeleteGroup = group.Students.Count == 0;
				view.InvalidateGroupsGrid();
				IsDirty = true;
			}			
		}

		private void view_OnShowAllClassStudentsChanged(object sender, EventArgs e)
		{
			var showAll = view.ShowAllClassStudents;
			var group = view.SelectedGroup;
			// With no group selected the empty list is used, so no student shows as checked.
			IList<DtoStudent> selectedStudents = new List<DtoStudent>();
			if (group != null)
			{
				selectedStudents = group.Students;
			}
			// With show-all on, the grid lists every class student and checks the group's members;
			// with it off, only the members are listed.
			view.Students = showAll ? dtoGroups.ClassStudents : selectedStudents;
			view.SelectedStudents = selectedStudents;
		}

		private void view_OnRemoveGroup(object sender, EventArgs e)
		{
			if (IsReadOnly)
			{
				return;
			}
			var group = view.SelectedGroup;
			if (group != null)
			{
				// A group used by any lesson is kept, and the warning lists each lesson name on
				// its own line under the header.
				IList<string> lessonNames = StudentGroupService.GetLessonsGroupAssignedTo(group.Id);
				if (lessonNames.Any())
				{
					var message = new StringBuilder();
					message.AppendFormat("Невозможно удалить группу '{0}', так как она назначена на занятия:\r\n", group.GroupName);
					foreach (string lessonName in lessonNames)
					{
						message.AppendLine(lessonName);
					}
					view.ShowMessageBox(message.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning,
					                    MessageBoxDefaultButton.Button1);
				}
				else
				{
					dtoGroups.Groups.Remove(group);
					view.Groups = dtoGroups.Groups;
					// After removal no group counts as selected, so complement and delete stay off
					// until another group is picked.
					view.AllowCreateComplementGroup = false;
					view.AllowDeleteGroup = false;
					IsDirty = true;
				}
			}
		}

		private void view_OnGroupSelected(object sender, EventArgs e)
		{
			var group = view.SelectedGroup;
			if (group != null)
			{
				// Only an empty, non-default group can be deleted, and the default group's members
				// can't be checked or unchecked.
				view.AllowDeleteGroup = group.Students.Count == 0 && !group.IsDefault;
				view.AllowEditStudents = !group.IsDefault;
				view.AllowCreateComplementGroup = true;
				view.Students = view.ShowAllClassStudents ? dtoGroups.ClassStudents : group.Students;
				view.SelectedStudents = group.Students;
			}			
		}

		private void view_OnCreateGroup(object sender, EventArgs e)
		{
			if (IsReadOnly)
			{
				return;
			}
			var data = new DtoEditStudentGroupWithStudents(new DtoStudentGroupWithStudents(), schoolClasses, dtoGroups.Groups);
			if (ViewService.ShowModal("EditGroupView", data, "Создание группы") == DialogResult.OK)
			{
				DtoStudentGroupWithStudents newGroup = data.Group;
				// Whatever the dialog put in Students is replaced by an empty list, so
				// AllowDeleteGroup below is always true here.
				newGroup.Students = new List<DtoStudent>();
				dtoGroups.Groups.Add(newGroup);
				view.Groups = dtoGroups.Groups;
				view.AllowCreateComplementGroup = true;
				view.AllowDeleteGroup = newGroup.Students.Count == 0;
				view.SelectedStudents = newGroup.Students;
				IsDirty = true;
			}
		}

		private void view_OnCreateComplementGroup(object sender, EventArgs e)
		{
			if (IsReadOnly)
			{
				return;
			}
			var selectedGroup = view.SelectedGroup;
			if (selectedGroup == null)
			{
				return;
			}
			var data = new DtoEditStudentGroupWithStudents(new DtoStudentGroupWithStudents(), schoolClasses, dtoGroups.Groups);
			if (ViewService.ShowModal("EditGroupView", data, "Создание группы") == DialogResult.OK)
			{
				DtoStudentGroupWithStudents newGroup = data.Group;
				// Uses the group selected before the dialog opened; nothing happens when no
				// group is selected.
				newGroup.Students = MakeComplementStudents(selectedGroup);
				dtoGroups.Groups.Add(newGroup);
				view.Groups = dtoGroups.Groups;
				view.AllowCreateComplementGroup = true;
				// True only when the complement is empty, e.g. when the selected group already
				// holds every class student.
				view.AllowDeleteGroup = newGroup.Students.Count == 0;
				view.SelectedStudents = newGroup.Students;
				IsDirty = true;
			}
		}

		/// <summary>
		/// Returns the class students not in the given group, e.g. class {A,B,C,D} minus group
		/// {B,D} gives {A,C}. Order comes from the class list.
		/// </summary>
		private IList<DtoStudent> MakeComplementStudents(DtoStudentGroupWithStudents group)
		{
			// LinkedHashSet keeps class-list order and drops repeated entries; ExceptWith removes
			// students that are equal to the group's members.
			var classStudents = new LinkedHashSet<DtoStudent>(dtoGroups.ClassStudents);
			classStudents.ExceptWith(group.Students);
			return new List<DtoStudent>(classStudents);
		}

		public override object ReallySaveDocument()
		{
			// The same object that was loaded, carrying every in-place edit.
			return dtoGroups;
		}

		public override string Title
		{
			get
			{
				return title;
			}
		}

		public override void ReloadDocument()
		{
			// Empties the groups grid before the base reload, so groups from the previous load are
			// not kept there.
			view.Groups = null;
			base.ReloadDocument();
		}

		protected override void ReallyLoadDocument(object obj)
		{
			dtoGroups = (DtoSchoolClassGroups) obj;

			// Editing is allowed if the user has the privilege or the document is in class-master
			// mode; only when both are missing is it read-only.
			IsReadOnly = !Client.RemoteHostInfo.Instance.User.HasAnyPrivilege(new[] { Privilege.AdministrateSchoolClassIfNotClassMaster })
			             && !dtoGroups.IsClassMasterMode;

			schoolClasses = new List<DtoSchoolClass> { dtoGroups.SchoolClass };
			view.Students = dtoGroups.ClassStudents;
			view.Groups = dtoGroups.Groups;
			// The view starts with all class students shown and no group selected, so complement
			// and delete start disabled.
			view.ShowAllClassStudents = true;
			view.AllowCreateComplementGroup = false;
			view.AllowDeleteGroup = false;
		}
	}
}
