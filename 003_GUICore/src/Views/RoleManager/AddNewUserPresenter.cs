/*
 * Presenter for a form that creates or edits a user account. Loading a user fills the view from it
 * and keeps its id. Loading null switches to new-user mode with a default name and description.
 * Saving validates, builds a user from the view, then adds it with the new password or alters the
 * existing user. Role manager errors are shown in the view and yield null.
 */
using Contracts;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.RoleManager
{
    public class AddNewUserPresenter : EditableDocument
    {   
        /// <summary>
        /// Set by Init when the loaded document is null; decides between AddUser and AlterUser on
        /// save.
        /// </summary>
        private bool isNewUser;
        /// <summary>
        /// Kept from the loaded user because GetUsr builds a user without an id; left unset for new
        /// users.
        /// </summary>
        private long userId;
        private readonly IAddNewUserView view;

        public IWorkerService WorkerService { private get; set; }
        public IContextService ContextService { private get; set; }
        public IRoleManagerService RoleManagerService { private get; set; }
        public IValidator AddNewUserViewValidator { private get; set; }

        protected override bool DoValidation(ValidationErrors errors)
        {
            return AddNewUserViewValidator.Validate(view, errors);
        }

        public override object ReallySaveDocument()
        {
            Validate(true);

            try
            {
                var user = GetUsr();

                if (isNewUser)
                {
                    return RoleManagerService.AddUser(user, view.NewPassword);
                }

                user.Id = userId;

                // The password is changed before AlterUser, so if ChangePassword throws, the user
                // details are not altered.
                if (view.ChangePassword)
                {
                    RoleManagerService.ChangePassword(userId, view.NewPassword);
                }

                return RoleManagerService.AlterUser(user);
            }
            catch (RoleManagerException exception)
            {
                view.ShowError(exception.Message);
                // The error has already been shown, so null is returned in place of a service
                // result.
                return null;
            }
        }

        private DtoUser GetUsr()
        {
            return new DtoUser(view.UserName, view.UserDescription)
                       {
                           Worker = view.SelectedWorker,
                       };
        }

        private void Init(DtoUser user)
        {
            isNewUser = user == null;

            view.WorkerList = WorkerService.GetWorkers();

            // Worker selection can only be edited when the server type is Ou.
            view.WorkerListEnabled =
                ContextService.ServerType == ApplicationServerType.Ou;

            if (!isNewUser)
            {
                view.UserName = user.Name;
                view.UserDescription = user.Description;
                view.ChangePassword = false;
                view.SelectedWorker = user.Worker;
                userId = user.Id;
            }
            else
            {
                view.UserDescription = NewUserDefaultDescription;
                view.UserName = NewUserDefaultName;
                // A new user is added with the entered password, so the password option starts on
                // here.
                view.ChangePassword = true;
                view.SelectedWorker = null;
            }
        }

        public AddNewUserPresenter(IAddNewUserView view) : base(view)
        {
            this.view = view;
        }

        public static string NewUserDefaultName
        {
            get { return "новый пользователь"; }
        }
        public static string NewUserDefaultDescription
        {
            get { return "описание нового пользователя"; }
        }

        public override string Title
        {
            get { return "данные пользователя"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // A null document casts to a null user, which selects new-user mode.
            Init((DtoUser)obj);
        }
    }
}
