/*
 * Asks for a date in a modal dialog and rejects an empty one. Load keeps the DtoClearDate passed
 * in and shows its date. Save writes the chosen date back into that same object and returns it, so
 * the caller's reference sees the new value.
 */
using Contracts.DTO;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.AuditLogView
{
    public class DateQuestionViewPresenter : EditableDocument
    {
        private readonly IDateQuestionView view;
        private DtoClearDate dto;
        public DateQuestionViewPresenter(IDateQuestionView view) : base(view)
        {
            this.view = view;
        }

        public override string Title
        {
            get { return "Запрос даты"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            dto = (DtoClearDate) obj;
            view.Date = dto.Date;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            if (view.Date == null)
            {
                // A null date adds an "EmptyField" error under the key "Date", which makes
                // validation fail.
                errors.AddError("Date", new ErrorMessage("EmptyField"));
            }
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            dto.Date = view.Date;
            return dto;
        }
    }
}
