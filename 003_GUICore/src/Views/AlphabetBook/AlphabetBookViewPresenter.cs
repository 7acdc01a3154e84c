/*
 * Loads the students for a pressed letter from the student service and passes them to the view.
 * This happens only when the current user has the AlphabetBookShow privilege; otherwise the list
 * stays unchanged.
 */
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.AlphabetBook
{
    public class AlphabetBookViewPresenter : Document
    {
        private IAlphabetBook view;
        private IStudentService studentService;

        public AlphabetBookViewPresenter(IAlphabetBook view)
        {
            this.view = view;
            view.LetterPressed += OnLetterPressed;
        }

        private void OnLetterPressed(object sender, EventArgs<char> e)
        {
            // The privilege is checked on every press; without it the view's current list is left
            // as it is.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.AlphabetBookShow))
            {
                view.StudentList = studentService.GetStudentsForAlphabetBook(e.Data);
            }
        }

        public IStudentService StudentService
        {
            set { studentService = value; }
        }

        #region Overrides
        /// <summary>
        /// Nothing is loaded when the document opens; the grid fills only after a letter is
        /// pressed.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
        }

        public override string Title { get { return "Алфавитная книга"; } }
        #endregion
    }
}
