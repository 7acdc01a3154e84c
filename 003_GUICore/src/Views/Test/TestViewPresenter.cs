/*
 * Loads a test by id, or builds a new editable test with an empty Period for -1, and fills the
 * view's choice lists and fields from it. It makes the view read-only when the test is not
 * Editable or the current user lacks the TestEdit privilege. Field changes raise NeedValidation,
 * which marks the document dirty. DoValidation copies the fields into a throwaway DtoTest and
 * checks it. Saving copies the fields into the loaded test through FromView and stores the id the
 * service returns. ReallySaveDocument uses the test set by ReallyLoadDocument, so loading must
 * come first.
 */
using System.Linq;
using Client;
using Contracts;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Test;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Test
{
    /// <summary>
    /// Edits a test's header; loaded with the test's id, or -1 for a new test. Saving stores it
    /// through the test service.
    /// </summary>
    public class TestViewPresenter : EditableDocument
    {
        private readonly ITestView view;
        /// <summary>
        /// The test loaded by ReallyLoadDocument, null until then; a save writes the fields into
        /// this same instance and returns it.
        /// </summary>
        private DtoTest test;

        /// <summary>
        /// Both services are set from outside. The getters are private, so only this presenter
        /// reads them. DictionaryService is used on every load; TestService is used on loading an
        /// existing id and on saving.
        /// </summary>
        public ITestService TestService { private get; set; }
        public IDictionaryService DictionaryService { private get; set; }

        public TestViewPresenter(ITestView view) : base(view)
        {
            this.view = view;
            // Any change of a field asks for validation: that change makes the document dirty.
            view.NeedValidation += delegate { IsDirty = true; };
        }

        public override string Title
        {
            // Before a load, or while the test's Id is 0, the generic new-test title is shown;
            // otherwise the title ends with the test's Code.
            get { return test != null && test.Id != 0 ? "Тестирование " + test.Code : "Новое тестирование"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            KAssert.IsNotNull(obj);
            // The argument is unboxed as a long, so a boxed int here throws an
            // InvalidCastException.
            var testId = (long)obj;
            // The new test gets an empty Period so the date reads below need no null check.
            // Editable is true, so only the privilege can make it read-only.
            test = testId == -1 ? new DtoTest {Editable = true, Period = new Period()} : TestService.Get(testId);
            // The choice lists are assigned before the field values, so the chosen participants
            // type and subjects are set once their choices are present.
            view.ParticipantsTypes = DictionaryService.GetEnum<TestParticipantsType, TestParticipantsTypeEx>().ToList();
            view.SubjectsList = DictionaryService.GetEgeSubjectList();
            view.Code = test.Code;
            view.Text = test.Text;
            view.ShortText = test.ShortText;
            view.ParticipantsType = test.ParticipantsType;
            view.BeginDate = test.Period.BeginDate;
            view.EndDate = test.Period.EndDate;
            view.Subjects = test.Subjects;
            // The flag is kept for ReallySaveDocument as well as shown in the view.
            isReadOnly = !test.Editable || !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.TestEdit);
            view.ReadOnly = isReadOnly;
            Validate(false);
            // Filling the fields above can raise NeedValidation and mark the document dirty, so
            // the flag is cleared last.
            IsDirty = false;
        }

        /// <summary>
        /// The fields' values in the given test; validation checks them in a new one, as the
        /// fields ask for it while they are still being filled.
        /// </summary>
        private DtoTest FromView(DtoTest target)
        {
            target.Code = view.Code;
            target.Text = view.Text;
            target.ShortText = view.ShortText;
            target.ParticipantsType = view.ParticipantsType;
            // A new Period is built from the two view dates on each call.
            target.Period = new Period(view.BeginDate, view.EndDate);
            target.Subjects = view.Subjects;
            return target;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            var test = FromView(new DtoTest());
            // IsNullOrEmpty keeps Trim away from null, and Trim makes whitespace-only text count
            // as empty: "   " trims to length 0.
            if (string.IsNullOrEmpty(test.Code) || test.Code.Trim().Length == 0)
                errors.AddError("Code", new ErrorMessage("EmptyField"));
            if (string.IsNullOrEmpty(test.Text) || test.Text.Trim().Length == 0)
                errors.AddError("Text", new ErrorMessage("EmptyField"));
            if (string.IsNullOrEmpty(test.ShortText) || test.ShortText.Trim().Length == 0)
                errors.AddError("ShortText", new ErrorMessage("EmptyField"));
            if (test.ParticipantsType == null)
                errors.AddError("ParticipantsType", new ErrorMessage("EmptyField"));
            // Both dates are compared with ==/>, so they are nullable. A lifted > with a null
            // BeginDate is false: only BeginDate gets an error, never EndBeforeBegin. Example:
            // begin on the 10th, end on the 5th gives EndBeforeBegin on EndDate.
            if (test.Period.BeginDate == null)
                errors.AddError("BeginDate", new ErrorMessage("EmptyField"));
            if (test.Period.EndDate == null)
                errors.AddError("EndDate", new ErrorMessage("EmptyField"));
            else if (test.Period.BeginDate > test.Period.EndDate)
                errors.AddError("EndDate", new ErrorMessage("EndBeforeBegin"));
            // view.Subjects must not be null, or Count throws.
            if (test.Subjects.Count == 0)
                errors.AddError("Subjects", new ErrorMessage("EmptyField"));
            // Valid only when no check added an error.
            return errors.IsEmpty;
        }

        /// <summary>
        /// A test that cannot be changed here closes without saving.
        /// </summary>
        public override object ReallySaveDocument()
        {
            if (isReadOnly)
                return test;
            Validate(true);
            // FromView writes into the loaded test itself, so the returned object carries the
            // edited values and the id the service assigned.
            test.Id = TestService.Save(FromView(test));
            return test;
        }
    }
}
