/*
 * Chooses a modal view for an exception by its type and shows it through the injected
 * IViewService. Each kind gets its own presenter name and title. Depending on the kind, the text
 * is the exception message, its full ToString output, or a fixed message. Anything unmatched falls
 * through to a generic "unexpected error" view. ViewService must be set before Handle is called.
 */
using System;
using Contracts.Exceptions;

namespace GUI.Core.Services {
    public class ExceptionHandlingService {
        /// <summary>
        /// Each title and presenter-name pair is passed together to ShowModal. The presenter names
        /// select either "ExceptionView" or "MessageView".
        /// </summary>
        public const string ExceptionViewTitle = "Неожиданная ошибка";
        public const string ExceptionViewPresenterName = "ExceptionView";

        public const string IxmenexExceptionViewTitle = "Ошибка";
        public const string IxmenexExceptionViewPresenterName = "ExceptionView";

        public const string InsufficientPrivilegeExceptionViewTitle = "Недостаточно прав";
        public const string InsufficientPrivilegeExceptionViewPresenterName = "MessageView";

        public const string ValidationExceptionViewTitle = "Ошибка заполнения";
        public const string ValidationExceptionViewPresenterName = "ExceptionView";

        public const string ServerValidationExceptionViewTitle = "Сервер обнаружил ошибки при заполнении данных";
        public const string ServerValidationExceptionViewPresenterName = "MessageView";

        public const string ObjectDeletedExceptionViewTitle = "Обьект удален";
        public const string ObjectDeletedExceptionViewPresenterName = "MessageView";

        public const string ObjectVersionExceptionViewTitle = "Обьект изменен";
        public const string ObjectVersionExceptionPresenterName = "MessageView";

        public const string NoFieldsSelectedExceptionViewTitle = "Ошибка";
        public const string NoFieldsSelectedExceptionPresenterName = "MessageView";

        public const string TestNotEditableExceptionViewTitle = "Тест";
        public const string TestNotEditableExceptionPresenterName = "MessageView";

        #region Зависимости
        /// <summary>
        /// Set by the container; the getter is private, so only this class reads it.
        /// </summary>
        public IViewService ViewService { private get; set; }
        #endregion

        /// <summary>
        /// Checks run in order and the first match wins. The IxmenexException check must stay after
        /// the specific ones, because a type derived from it would otherwise be caught there first.
        /// </summary>
        public void Handle(Exception exception) {
            // Deleted and changed objects show only the message, not the stack trace, because
            // ShowModal receives exception.Message.
            if (exception is ObjectDeletedException) {
                ViewService.ShowModal(ObjectDeletedExceptionViewPresenterName, exception.Message, ObjectDeletedExceptionViewTitle);
                return;
            }

            if (exception is ObjectVersionException) {
                ViewService.ShowModal(ObjectVersionExceptionPresenterName, exception.Message, ObjectVersionExceptionViewTitle);
                return;
            }

            if (exception is InsufficientPrivilegeException) {
                // Privilege and client validation errors pass ToString, so the type and stack
                // trace appear in the view.
                ViewService.ShowModal(InsufficientPrivilegeExceptionViewPresenterName, exception.ToString(), InsufficientPrivilegeExceptionViewTitle);
                return;
            }

            if (exception is IxmenexValidationException) {
                ViewService.ShowModal(ValidationExceptionViewPresenterName, exception.ToString(), ValidationExceptionViewTitle);
                return;
            }

            // Server validation wraps the message in a fixed Russian prefix rather than showing
            // the raw exception.
            if (exception is ServerValidationException) {
                ViewService.ShowModal(ServerValidationExceptionViewPresenterName,
                    string.Format("Сервер обнаружил следующие ошибки заполнения данных: {0}", exception.Message), ServerValidationExceptionViewTitle);
                return;
            }

            // These two cases ignore the exception text entirely and show a fixed message.
            if (exception is NoFieldsSelectedException) {
                ViewService.ShowModal(NoFieldsSelectedExceptionPresenterName, "Не выбраны поля для показа в отчете", NoFieldsSelectedExceptionViewTitle);
                return;
            }

            if (exception is TestNotEditableException) {
                ViewService.ShowModal(TestNotEditableExceptionPresenterName, "Нельзя редактировать тестирование в текущий момент", TestNotEditableExceptionViewTitle);
                return;
            }

            if (exception is IxmenexException) {
                ViewService.ShowModal(IxmenexExceptionViewPresenterName, exception.ToString(), IxmenexExceptionViewTitle);
                return;
            }

            // This is the final fallback, reached by any exception none of the checks above
            // matched.
            ViewService.ShowModal(ExceptionViewPresenterName, exception.ToString(), ExceptionViewTitle);
        }
    }
}
