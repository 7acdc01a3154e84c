using System.Linq;
using Client;
using Contracts;
using Contracts.DTO.Test;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Test
{
    /// <summary>
    /// Enters the marks of a test's participants in one subject (loaded with a DtoTestSubject),
    /// one class at a time; a mark is checked against its scale as it is entered, and all of
    /// them before the save.
    /// </summary>
    public class TestMarksViewPresenter : EditableDocument
    {
        private readonly ITestMarksView view;
        private DtoTestMarks test;

        public ITestService TestService { private get; set; }

        public TestMarksViewPresenter(ITestMarksView view)
        {
            this.view = view;
            view.ClassSelected += () => view.Marks = test.Marks.Where(m => m.Class == view.SelectedClass).ToList();
            view.NeedMarkValidation += mark =>
                {
                    var errors = new ValidationErrors();
                    ValidateMark(mark, errors);
                    view.SetGridErrors(mark, errors);
                    IsDirty = true;
                };
        }

        public override string Title
        {
            get { return "Оценки тестирования"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            var testSubject = (DtoTestSubject)obj;
            KAssert.IsNotNull(testSubject);
            test = TestService.GetTestMarks(testSubject.TestId, testSubject.SubjectId);
            view.Code = test.Code;
            view.Text = test.Text;
            view.ShortText = test.ShortText;
            view.Subject = test.Subject.Text;
            isReadOnly = !test.Editable || !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.TestMarksEdit);
            view.ReadOnly = isReadOnly;
            view.Classes = test.Marks.Select(m => m.Class).Distinct().OrderBy(c => c).ToArray();
            IsDirty = false;
        }

        /// <summary>
        /// 0 is no mark yet; a mark is up to 5 on the five-point scale and up to 100 on the other.
        /// </summary>
        private static bool ValidateMark(DtoTestParticipantMark mark, ValidationErrors errors)
        {
            bool valid = true;
            if (mark.Mark5 < 0 || mark.Mark5 > 5)
            {
                errors.AddError("Mark5", new ErrorMessage("NotInScale"));
                valid = false;
            }
            if (mark.Mark100 < 0 || mark.Mark100 > 100)
            {
                errors.AddError("Mark100", new ErrorMessage("NotInScale"));
                valid = false;
            }
            return valid;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            bool valid = true;
            foreach (var mark in test.Marks)
            {
                var markErrors = new ValidationErrors();
                valid &= ValidateMark(mark, markErrors);
                view.SetGridErrors(mark, markErrors);
            }
            return valid;
        }

        public override object ReallySaveDocument()
        {
            if (!isReadOnly)
            {
                Validate(true);
                TestService.SaveMarks(test);
            }
            return test;
        }
    }
}
