/*
 * Drives a role and user management screen: the constructor subscribes to the view's events, and
 * each handler calls RoleManagerService and writes the results back into view properties. Role and
 * user edits open modal dialogs through ViewService, then reload the lists from the service.
 * Loading the document fills both lists and sets button icons, so the service properties must be
 * set before it loads. Changes go to the service as each action happens.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Contracts;
using Contracts.Services;
using Contracts.Exceptions;
using GUI.Core.Documents;
using GUI.Core.Services;

namespace GUI.Core.Views.RoleManager
{
	public class RoleManagerViewPresenter : EditableDocument 
	{
		/// <summary>
		/// View id and the add and edit titles passed to ShowModal when opening the user dialog.
		/// </summary>
		public static string AddNewUserViewId = "AddNewUserView";
		public static string AddNewUserTitle = "Добавление нового пользователя";
		public static string EditUserTitle = "Редактирование пользователя";

		public IViewService ViewService { private get; set; }
		public IRoleManagerService RoleManagerService { private get; set; }

		private readonly IRoleManagerView view;

		public IIconService IconService { private get; set; }

		public RoleManagerViewPresenter(IRoleManagerView view)
		{
			this.view = view;
			view.MarkedRoleChangedStatus += SetRole;
			view.CreateNewRole += CreateNewRole;
			view.DeleteRole += DeleteRole;
			view.UserSelected += SelectUser;
			view.DeleteUser += DeleteUser;
			view.CreateNewUser += CreateNewUser;
			view.EditUser += EditUser;
			view.EditRole += EditRole;
		}

		private void EditRole(DtoRole obj)
		{
			ViewService.ShowModal(new Views.RoleEditView.RoleEditView(), obj);
			refreshData();
		}

		/// <summary>
		/// The service returns the updated user, which replaces SelectedUser; on
		/// RoleManagerException the selection stays as it was and only the message is shown.
		/// </summary>
		private void SetRole(object sender, DtoRole role, bool add)
		{
			try
			{
				if (add)
					view.SelectedUser = RoleManagerService.AddRole(view.SelectedUser, role);
				else view.SelectedUser = RoleManagerService.RemoveRole(view.SelectedUser, role);
			}
			catch (RoleManagerException e)
			{
				view.ShowErrorMessage(e.Message);
			}
		}

		private void CreateNewRole(object sender, EventArgs args)
		{
			ViewService.ShowModal(new Views.RoleEditView.RoleEditView(), null);
			refreshData();
		}

		private void SelectUser(object sender, EventArgs args)
		{
			// With no selected user the list stays empty, so every role is shown unmarked.
			var markedRoles = new List<DtoRole>();
			if (view.SelectedUser != null)
			{
				foreach (DtoRole role in (IEnumerable<DtoRole>)view.AllRoles)
					if (view.SelectedUser.HasRole(role))
						markedRoles.Add(role);

				// Role marking is disabled for the user whose name matches DtoUser.AdminName.
				view.RoleViewEnabled = (view.SelectedUser.Name != DtoUser.AdminName);
			}
			else
			{
				view.RoleViewEnabled = false;
			}
			view.MarkedRoles = markedRoles;
		}

		private void EditUser(object sender, EventArgs arg)
		{
			DtoUser user = view.SelectedUser;
			// Admin users are never opened for editing.
			if (user != null && !user.IsAdmin)
				ShowAddOrEditUserDialog(user);
		}

		private void ShowAddOrEditUserDialog(DtoUser user)
		{
			// A null user means adding, so it gets the add title; any other user gets the edit
			// title.
			ViewService.ShowModal(AddNewUserViewId, user, 
				user == null ? AddNewUserTitle : EditUserTitle);

			view.AllUsers = RoleManagerService.GetUserList();
		}


		private void CreateNewUser(object sender, EventArgs e)
		{
			ShowAddOrEditUserDialog(null);
		}

		private void DeleteUser(object sender, EventArgs arg)
		{
			if (view.SelectedUser == null)
				return;
			try
			{
				RoleManagerService.DeleteUser(((DtoUser)view.SelectedUser).Id);
			}
			catch (RoleManagerException e)
			{
				view.ShowErrorMessage(e.Message);
			}
			finally
			{
				// Runs in finally, so the user list is reloaded even when the delete fails.
				view.AllUsers = RoleManagerService.GetUserList();
			}
		}

		private void DeleteRole(object sender, EventArgs arg)
		{
			StringBuilder errorMessage = new StringBuilder();
			// Each selected role is deleted on its own, so one failure does not stop the rest;
			// each failure adds one line to the message.
			foreach (var role in view.SelectedRoles)
			{
				try
				{
					RoleManagerService.DeleteRole(role.Id);
				}
				catch (RoleManagerException ex)
				{
					errorMessage.AppendLine(string.Format("роль {0} : {1}", role, ex.Message));
				}
			}
			// Reloaded before the errors are shown, so the list shows the roles that were deleted.
			view.AllRoles = RoleManagerService.GetRoleListForCurrentLevel();
			if (errorMessage.Length != 0)
				view.ShowErrorMessage(errorMessage.ToString());
		}

		public override string Title { get { return "Роли и пользователи"; } }

		protected override void ReallyLoadDocument(object obj)
		{
			refreshData();
			view.AddRoleButtonIcon = IconService.GetBitmap("BookAddIcon");
			view.AddUserButtonIcon = IconService.GetBitmap("UserAddIcon");
			view.RemoveRoleButtonIcon = IconService.GetBitmap("BookRemoveIcon");
			view.RemoveUserButtonIcon = IconService.GetBitmap("UserRemoveIcon");
			view.EditRoleButtonIcon = IconService.GetBitmap("BookEditIcon");

		}

		private void refreshData()
		{
			view.AllRoles = RoleManagerService.GetRoleListForCurrentLevel();
			view.AllUsers = RoleManagerService.GetUserList();
		}

		public override object ReallySaveDocument()
		{
			// Returns null; every change has already been sent to the service.
			return null;
		}
	}
}
