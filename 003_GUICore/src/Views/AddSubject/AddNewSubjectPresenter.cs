/*
 * Drives the add-subject screen by answering the view's events: the constructor subscribes to
 * group change, add and delete, and each handler calls the OU service and then reloads the grid of
 * subjects for the selected group. Validation runs through DoValidation, which builds a DtoSubject
 * from the trimmed text fields, passes it to the injected validator and adds an error when no
 * group is chosen. ReallyLoadDocument fills the group list from the dictionary service and clears
 * every field. OuService, DictionaryService and DtoNewSubjectValidator are set from outside and
 * are used only inside handlers and overrides, so they must be assigned before the view raises
 * events or the document is loaded.
 */
using System.Collections.Generic;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;
using Spring.WinForms.Events;

namespace GUI.Core.Views.AddSubject
{
    public class AddNewSubjectPresenter : EditableDocument
    {
        private readonly IAddNewSubjectView view;
        public IOuService OuService { private get; set; }
        public IDictionaryService DictionaryService { private get; set; }


        #region Constructor

        public AddNewSubjectPresenter(IAddNewSubjectView view)
            : base(view)
        {
            this.view = view;

            view.GroupSubjectChanged += OnGroupSubjectChanged;
            view.AddSubjectPressed += OnAddSubjectPressed;
            view.DeleteSubjectPressed += OnDeleteSubjectPressed;
        }

        #endregion

        /// <summary>
        /// Each subject is deleted separately, so one failure shows its message and the loop goes
        /// on with the rest; the grid is reloaded once at the end. A null list returns at once,
        /// without a reload.
        /// </summary>
        private void OnDeleteSubjectPressed(object sender, EventArgs<IList<DtoSubject>> e)
        {
            if (e.Data == null)
            {
                return;
            }
            foreach (DtoSubject data in e.Data)
            {
                try
                {
                    OuService.DeleteSubject(data);
                }
                catch (IxmenexException ex)
                {
                    view.ShowError(ex.Message);
                }
            }
            OnGroupSubjectChanged(this, System.EventArgs.Empty);
        }

        private void OnAddSubjectPressed(object sender, System.EventArgs e)
        {
            // When validation reports errors the service is never called and the grid is not
            // reloaded.
            if (!Validate(false))
            {
                return;
            }
            try
            {
                // GroupSubject.Value relies on DoValidation rejecting an empty group before this
                // point.
                OuService.AddNewSubject(view.SubjectName.Trim(), view.ShortText.Trim(), view.GroupSubject.Value);
            }
            catch (IxmenexException ex)
            {
                view.ShowError(ex.Message);
            }
            finally
            {
                // Placed in finally, so the grid is reloaded after both a successful add and a
                // reported failure.
                OnGroupSubjectChanged(this, new EventArgs<GroupSubject?>(view.GroupSubject));
            }
        }

        /// <summary>
        /// Reads the group straight from the view and ignores sender and args, so any caller can
        /// use it to refresh; with no group selected the grid is cleared.
        /// </summary>
        private void OnGroupSubjectChanged(object sender, System.EventArgs e)
        {
            if (view.GroupSubject != null)
            {
                view.SubjectsForGroup = OuService.GetSubjectsForGroup(view.GroupSubject.Value);
            }
            else
            {
                view.SubjectsForGroup = null;
            }
        }

        /// <summary>
        /// When no group is selected, GroupSubject keeps its default value and DoValidation reports
        /// the empty group separately.
        /// </summary>
        private DtoSubject CollectData()
        {
            var result = new DtoSubject { ShortText = view.ShortText.Trim(), Subject = view.SubjectName.Trim() };
            if (view.GroupSubject != null)
            {
                result.GroupSubject = view.GroupSubject.Value;
            }
            return result;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            DtoSubject dto = CollectData();
            this.DtoNewSubjectValidator.Validate(dto, errors);
            if (view.GroupSubject == null)
            {
                // The "GroupSubject" key matches the name the view binds to its combo box, so the
                // error is shown next to that control.
                errors.AddError("GroupSubject", new ErrorMessage("EmptyField", "EmptyField"));
            }
            return errors.IsEmpty;
        }

        /// <summary>
        /// Returns the DTO built from the current field values.
        /// </summary>
        public override object ReallySaveDocument()
        {
            Validate(true);
            return CollectData(); ;
        }

        public override string Title { get { return "Добавление предмета"; } }

        public IValidator DtoNewSubjectValidator { private get; set; }

        /// <summary>
        /// The group list is assigned before the selection is cleared, so the combo box already has
        /// its data source when set to null.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
            view.GroupSubjectList = DictionaryService.GetEnum<GroupSubject, GroupSubjectEx>();
            view.GroupSubject = null;
            view.ShortText = null;
            view.SubjectName = null;
            view.SubjectsForGroup = null;
        }
    }
}
