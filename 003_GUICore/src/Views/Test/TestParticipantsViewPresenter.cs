/*
 * Keeps a working list of a test's participants apart from the loaded test and shows one class at
 * a time from it. The view's Add and Remove change the working list, mark the document dirty and
 * redraw the current class. Saving copies the list into the test and sends it to the test service,
 * unless the document is read-only.
 */
using System.Collections.Generic;
using System.Linq;
using Client;
using Contracts;
using Contracts.DTO.Test;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;

namespace GUI.Core.Views.Test
{
    /// <summary>
    /// Chooses the participants of a test in one subject (loaded with a DtoTestSubject) among the
    /// pupils of the classes the test is for, one class at a time; saving hands the whole list
    /// to the test service.
    /// </summary>
    public class TestParticipantsViewPresenter : EditableDocument
    {
        /// <summary>
        /// students holds all pupils of the test's participants type; participants is the editable
        /// copy.
        /// </summary>
        private readonly ITestParticipantsView view;
        private DtoTestParticipants test;
        private IList<DtoTestParticipant> students;
        private List<DtoTestParticipant> participants;

        public ITestService TestService { private get; set; }

        public TestParticipantsViewPresenter(ITestParticipantsView view)
        {
            this.view = view;
            view.ClassSelected += ShowClass;
            view.Add += added =>
                {
                    // People already taking part are skipped, so adding someone twice keeps one
                    // entry.
                    participants.AddRange(added.Where(p => !participants.Contains(p)));
                    Changed();
                };
            view.Remove += removed =>
                {
                    // Every participant equal to a selected one is removed.
                    participants.RemoveAll(removed.Contains);
                    Changed();
                };
        }

        public override string Title
        {
            get { return "Участники тестирования"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            var testSubject = (DtoTestSubject)obj;
            KAssert.IsNotNull(testSubject);
            test = TestService.GetTestParticipants(testSubject.TestId, testSubject.SubjectId);
            students = TestService.GetParticipants(test.ParticipantsType);
            // A copy, so edits leave the test's own list untouched until the save.
            participants = test.Participants.ToList();
            view.Code = test.Code;
            view.Text = test.Text;
            view.ShortText = test.ShortText;
            view.Subject = test.Subject.Text;
            // Read-only when the test is not editable or the user lacks the privilege to edit
            // participants.
            isReadOnly = !test.Editable || !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.TestParticipantsEdit);
            view.ReadOnly = isReadOnly;
            // Classes come from both lists, so a class whose pupils all take part still shows.
            // This is set after both lists are loaded, because choosing the first class at once
            // raises ClassSelected, and ShowClass reads them.
            view.Classes = students.Concat(participants).Select(p => p.Class).Distinct().OrderBy(c => c).ToArray();
            // Loading itself marks the document dirty through no path here; it is reset so the
            // freshly loaded test counts as unchanged.
            IsDirty = false;
        }

        private void Changed()
        {
            IsDirty = true;
            ShowClass(view.SelectedClass);
        }

        /// <summary>
        /// The class's pupils who do not take part yet, and those who do.
        /// </summary>
        private void ShowClass(string schoolClass)
        {
            // Pupils who already take part are left out of the left list.
            view.Students = students.Where(p => p.Class == schoolClass && !participants.Contains(p)).ToList();
            view.Participants = participants.Where(p => p.Class == schoolClass).ToList();
        }

        public override object ReallySaveDocument()
        {
            // A read-only document sends nothing but still returns the test.
            if (!isReadOnly)
            {
                test.Participants = participants;
                TestService.SaveParticipants(test);
            }
            return test;
        }
    }
}
