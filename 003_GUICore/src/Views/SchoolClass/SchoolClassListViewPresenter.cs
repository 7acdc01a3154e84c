/*
 * Drives the school-class list screen. The view raises events for school classes, class-complects,
 * UKPs, profile groups and extern entries. Each handler checks the current user's privileges where
 * needed, opens an edit dialog or asks for confirmation, calls the school-class or OU service, and
 * then reloads the lists. The services, view service and commands are assigned from outside after
 * construction, and every handler and the load step use them, so they must be set before any view
 * event fires or the document loads. Loading sets the view's add and remove permission flags and
 * fills its five lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;
using Contracts.Services;
using GUI.Core.Commands;
using GUI.Core.Documents;
using GUI.Core.Privileges;
using GUI.Core.Services;

using Spring.Context;
using Spring.WinForms.Commands;
using Spring.WinForms.Events;
using DtoProfileGroup = Contracts.DTO.Profile.DtoProfileGroup;

namespace GUI.Core.Views.SchoolClass
{
    /// <summary>
    /// A Document subclass that provides its Title and the ReallyLoadDocument load step. Handlers
    /// call ReallyLoadDocument(null) directly, except the add and remove handlers for school
    /// classes, which use ReloadDocument.
    /// </summary>
    public class SchoolClassListViewPresenter : Document
    {
        private const string title = "Классы";
        /// <summary>
        /// Kept for the presenter's lifetime. The constructor subscribes to its events and nothing
        /// here unsubscribes.
        /// </summary>
        private readonly ISchoolClassListView view;

        /// <summary>
        /// These properties have private getters, so outside code can only assign them.
        /// </summary>
        public IViewService ViewService { private get; set; }

        public IContextService ContextService { private get; set; }

        public ShowSchoolClassViewCommand ShowSchoolClassViewCommand { private get; set; }

        public ISchoolClassService SchoolClassService { private get; set; }

        public IOuService OuService { private get; set; }

        public BaseCommand ShowNewSchoolClassViewCommand { private get; set; }

        public ShowExternLessonsViewCommand ShowExternLessonsViewCommand { private get; set; }

        /// <summary>
        /// Only subscribes the fifteen view events to their handlers. No data is loaded here; the
        /// lists stay empty until the document loads.
        /// </summary>
        public SchoolClassListViewPresenter(ISchoolClassListView view)
        {
            this.view = view;
            view.SchoolClassDoubleClick += view_SchoolClassDoubleClick;
            view.UkpDoubleClick += view_UkpDoubleClick;
            view.ClassComplectDoubleClick += view_ClassComplectDoubleClick;
            view.ProfileGroupDoubleClick += view_ProfileGroupDoubleClick;
            view.SchoolClassRemoveClick += view_SchoolClassRemoveClick;
            view.UkpRemoveClick += view_UkpRemoveClick;
            view.ClassComplectRemoveClick += view_ClassComplectRemoveClick;
            view.ProfileGroupRemoveClick += view_ProfileGroupRemoveClick;
            view.SchoolClassAddClick += view_SchoolClassAddClick;
            view.UkpAddClick += view_UkpAddClick;
            view.ClassComplectAddClick += view_ClassComplectAddClick;
            view.ProfileGroupAddClick += view_ProfileGroupAddClick;
            view.TryAddClassToUkp += view_TryAddClassToUkp;
            view.TryAddClassToComplect += view_TryAddClassToComplect;
            view.ExternDoubleClick += view_ExternDoubleClick;
        }

        /// <summary>
        /// Without EditProfileGroup nothing happens and the user gets no message. On OK the same
        /// e.Data instance passed to the dialog is saved, and then all lists are reloaded.
        /// </summary>
        void view_ProfileGroupDoubleClick(object sender, EventArgs<DtoProfileGroup> e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.EditProfileGroup))
            {
                if (ViewService.ShowModal("EditProfileGroupView", e.Data, "Редактирование профильной группы") == DialogResult.OK)
                {
                    SchoolClassService.SaveProfileGroup(e.Data);
                    ReallyLoadDocument(null);
                }
            }
        }

        void view_ProfileGroupAddClick(object sender, EventArgs e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.EditProfileGroup))
            {
                // Every new entity created in this presenter starts with Id = -1. This handler,
                // and the class-complect and UKP add handlers, all follow that pattern.
                var profileGroup = new DtoProfileGroup { Id = -1, Text = "Новая профильная группа" };

                if (ViewService.ShowModal("EditProfileGroupView", profileGroup, "Создание профильной группы") == DialogResult.OK)
                {
                    SchoolClassService.SaveProfileGroup(profileGroup);
                    ReallyLoadDocument(null);
                }
            }
        }

        void view_ProfileGroupRemoveClick(object sender, EventArgs<DtoProfileGroup> e)
        {
            // Both conditions must hold: the DeleteProfileGroup privilege and a Yes answer.
            // Otherwise nothing is removed and the lists are not reloaded.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.DeleteProfileGroup))
                if (view.AskUser(string.Format("Вы действительно хотите удалить профильную группу '{0}'", e.Data.Text), "Подтвердите удаление") == DialogResult.Yes)
                {
                    SchoolClassService.RemoveProfileGroup(e.Data.Id);
                    ReallyLoadDocument(null);
                }
        }

        /// <summary>
        /// There is no privilege check here. The clicked class type is stored on the command before
        /// Run so that the command opens lessons for that type.
        /// </summary>
        void view_ExternDoubleClick(object sender, EventArgs<ClassType> e)
        {
            ShowExternLessonsViewCommand.ClassType = e.Data;
            ShowExternLessonsViewCommand.Run();
        }

        /// <summary>
        /// The service reports failure as a non-empty message, which is shown as an error. The
        /// reload runs whether or not the call succeeded, so the view always returns to the
        /// server's state. This uses SchoolClass.Id, while removal and opening use SchoolClassId.
        /// </summary>
        private void view_TryAddClassToUkp(DtoSchoolClassPad arg1, DtoUkp arg2)
        {
            var msg = OuService.AddClassToUkp(arg1.SchoolClass.Id, arg2.Id);
            if (!string.IsNullOrEmpty(msg))
            {
                view.ShowError(msg, MessageBoxIcon.Hand);
            }
            ReallyLoadDocument(null);
        }

        /// <summary>
        /// Same pattern as the UKP case: a non-empty returned message means failure, and the lists
        /// are reloaded either way.
        /// </summary>
        private void view_TryAddClassToComplect(DtoSchoolClassPad arg1, DtoClassComplect arg2)
        {
            var msg = SchoolClassService.AddClassToClassComplect(arg1.SchoolClass.Id, arg2.Id);
            if (!string.IsNullOrEmpty(msg))
            {
                view.ShowError(msg, MessageBoxIcon.Hand);
            }
            ReallyLoadDocument(null);
        }

        /// <summary>
        /// Unlike the edit handler, this checks no privilege itself. The only gate shown is the
        /// AllowAddClassComplect flag that the load step sets on the view.
        /// </summary>
        void view_ClassComplectAddClick(object sender, EventArgs e)
        {
            var newComplect = new DtoClassComplect(-1, "Новый класс-комплект");

            if (ViewService.ShowModal("EditClassComplectView", newComplect, "Создание класс-комплекта") == DialogResult.OK)
            {
                SchoolClassService.SaveClassComplect(newComplect);
                ReallyLoadDocument(null);
            }
        }

        /// <summary>
        /// Like the class-complect add, there is no privilege check here. The AllowAddUkp flag set
        /// during loading is the only gate shown.
        /// </summary>
        void view_UkpAddClick(object sender, EventArgs e)
        {
            var newUkp = new DtoUkp(-1, "Новый УКП");

            if (ViewService.ShowModal("EditUkpView", newUkp, "Создание УКП") == DialogResult.OK)
            {
                OuService.SaveUkp(newUkp);
                ReallyLoadDocument(null);
            }
        }

        void view_ClassComplectRemoveClick(object sender, EventArgs<DtoClassComplect> e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.DeleteClassComplect))
                if (view.AskUser(string.Format("Вы действительно хотите удалить класс-комплект '{0}'", e.Data.Name), "Подтвердите удаление") == DialogResult.Yes)
                {
                    SchoolClassService.RemoveClassComplect(e.Data.Id);
                    ReallyLoadDocument(null);
                }
        }

        /// <summary>
        /// There is no confirmation prompt. A UKP with at least one class attached is refused with
        /// an error; Classes comes from the DTO loaded at the last reload. Only an empty UKP is
        /// removed, and only then are the lists reloaded.
        /// </summary>
        void view_UkpRemoveClick(object sender, EventArgs<DtoUkp> e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.DeleteUkp))
            {
                if (e.Data.Classes.Count == 0)
                {
                    OuService.RemoveUkp(e.Data.Id);
                    ReallyLoadDocument(null);
                }
                else
                {
                    view.ShowError("Нельзя удалить УКП, к которому приписаны классы", MessageBoxIcon.Hand);
                }
            }
        }

        void view_UkpDoubleClick(object sender, EventArgs<DtoUkp> e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.EditUkp))
            {
                if (ViewService.ShowModal("EditUkpView", e.Data, "Редактирование УКП") == DialogResult.OK)
                {
                    OuService.SaveUkp(e.Data);
                    ReallyLoadDocument(null);
                }
            }
        }

        void view_ClassComplectDoubleClick(object sender, EventArgs<DtoClassComplect> e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.EditClassComplect))
            {
                if (ViewService.ShowModal("EditClassComplectView", e.Data, "Редактирование класс-комплекта") == DialogResult.OK)
                {
                    SchoolClassService.SaveClassComplect(e.Data);
                    ReallyLoadDocument(null);
                }
            }
        }

        /// <summary>
        /// The reload runs after the command returns, whether or not a class was actually created.
        /// </summary>
        private void view_SchoolClassAddClick(object sender, EventArgs e)
        {
            ShowNewSchoolClassViewCommand.Run();

            ReloadDocument();
        }

        /// <summary>
        /// There is no privilege check or confirmation here. A false result means nothing was
        /// deleted: the error is shown and the method returns early, so the lists are not reloaded.
        /// </summary>
        private void view_SchoolClassRemoveClick(object sender, EventArgs<DtoSchoolClassPad> e)
        {
            if (!SchoolClassService.DeleteSchoolClass(e.Data.SchoolClass.SchoolClassId))
            {
                view.ShowError("Класс уже удален или по нему издавались приказы", MessageBoxIcon.Hand);
                return;
            }

            ReloadDocument();
        }

        /// <summary>
        /// The id is set on the shared command before Run, so the command opens the clicked class.
        /// No reload follows.
        /// </summary>
        private void view_SchoolClassDoubleClick(object sender, EventArgs<DtoSchoolClassPad> e)
        {
            ShowSchoolClassViewCommand.SchoolClassId = e.Data.SchoolClass.SchoolClassId;
            ShowSchoolClassViewCommand.Run();
        }

        public override string Title
        {
            get { return title; }
        }

        /// <summary>
        /// Recomputes the permissions and data on every call, so each save or remove that ends with
        /// a reload also refreshes the flags for the current user.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
            // Adding a class-complect and adding a UKP are granted by their Edit privileges; no
            // separate add privilege is checked.
            view.AllowAddClassComplect = RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.EditClassComplect);
            view.AllowAddSchoolClass = RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.AddSchoolClass);
            view.AllowAddUkp = RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.EditUkp);
            view.AllowAddProfileGroup = RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.EditProfileGroup);

            view.AllowRemoveClassComplect = RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.DeleteClassComplect);
            view.AllowRemoveSchoolClass = RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.DeleteSchoolClass);
            view.AllowRemoveUkp = RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.DeleteUkp);
            view.AllowRemoveProfileGroup = RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.DeleteProfileGroup);

            // Each collection starts empty so that, without the privilege, the view receives empty
            // lists rather than leftovers from an earlier load.
            IList<DtoSchoolClassPad> schoolClasses = new List<DtoSchoolClassPad>();

            // School classes need either of two privileges; the other four lists need
            // ViewSchoolClasses alone. For example, a user with only ViewSchoolClassesList sees
            // classes but empty class-complect, UKP, extern and profile-group lists.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.ViewSchoolClasses, PrivilegeCodes.ViewSchoolClassesList))
            {
                // Filtered by the context's current study plan and its Now value, like the extern
                // counts and profile groups below.
                schoolClasses = SchoolClassService.GetSchoolClassesForPad(ContextService.StudyPlanId, ContextService.Now);
            }

            IList<DtoClassComplect> classComplects = new List<DtoClassComplect>();
            IList<DtoUkp> ukps = new List<DtoUkp>();
            IDictionary<ClassType, long> externCounts = new Dictionary<ClassType, long>();
            IList<DtoProfileGroup> profileGroups = new List<DtoProfileGroup>();

            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(PrivilegeCodes.ViewSchoolClasses))
            {
                classComplects = SchoolClassService.GetClassComplectList();
                ukps = OuService.GetUkps();
                // Maps each class type to a count. The view gets these numbers instead of the
                // extern records themselves; double-clicking an entry opens the lessons view for
                // that type.
                externCounts = SchoolClassService.GetExternCountsForPad(ContextService.StudyPlanId, ContextService.Now);
                profileGroups = SchoolClassService.GetProfileGroupsForPad(ContextService.StudyPlanId, ContextService.Now);
            }

            // All five lists go to the view in one call, including the empty ones, so the view is
            // fully replaced on each load.
            view.SetLists(schoolClasses, classComplects, ukps, externCounts, profileGroups);
        }
    }
}
