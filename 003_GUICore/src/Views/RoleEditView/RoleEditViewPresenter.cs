/*
 * Loads a role into the view, or a new empty role for null. It requires a non-empty name. On save,
 * it writes the view's values back into the same role object, saves it through the service and
 * returns it with its id.
 */
using System.Collections.Generic;
using System.Linq;
using Contracts;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.RoleEditView
{
    /// <summary>
    /// Edits the role the role manager hands in, or a new one for null: its name, description and
    /// privileges, saved through the role manager service.
    /// </summary>
    public class RoleEditViewPresenter : EditableDocument
    {
        private readonly IRoleEditView view;
        private DtoRole role;

        public IRoleManagerService RoleManagerService { private get; set; }

        public RoleEditViewPresenter(IRoleEditView view) : base(view)
        {
            this.view = view;
        }

        public override string Title
        {
            get { return "Роль"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // For null, a role with an empty name, an empty description and no privileges is
            // created.
            role = (DtoRole) obj ?? new DtoRole(string.Empty, string.Empty, new Privilege[0]);
            view.RoleName = role.Name;
            view.RoleDescription = role.Description;
            // The full list must be filled before the ticks are set, because ticking only reaches
            // listed items.
            view.AllPrivilegeDescriptions = RoleManagerService.GetPrivilegeDescriptionsForCurrentLevel();
            // With no privileges the service is not called, and an empty list unticks every entry.
            view.CheckedPrivileges = role.Privileges.Length == 0
                                         ? new List<DtoPrivilegeDescription>()
                                         : RoleManagerService.GetPrivilegeDescriptions(role.Privileges);
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (string.IsNullOrEmpty(view.RoleName))
            {
                errors.AddError("RoleName", new ErrorMessage("EmptyField"));
            }
            // Returns false if this check, or anything earlier, put an error into errors.
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            role.Name = view.RoleName;
            role.Description = view.RoleDescription;
            role.Privileges = view.CheckedPrivileges.Select(p => p.Privilege).ToArray();
            // An Id of 0 saves the role as new and stores the id that SaveNewRole returns. Any
            // other Id is saved through SaveRole, and its return value is stored as the Id.
            role.Id = role.Id == 0 ? RoleManagerService.SaveNewRole(role) : RoleManagerService.SaveRole(role);
            return role;
        }
    }
}
