// Stand-in for Spring.NET (not served by any registry): the validator kinds the program's
// configuration declares for its presenters (a group of rules, a required value, a condition, a
// pattern) and the action that adds an error message under the providers a view binds.
// Test and When are expressions over the validated object (see ValidationExpression).
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Spring.Validation
{
    /// <summary>Runs after a validator has checked an object.</summary>
    public interface IValidationAction
    {
        void Execute(bool isValid, object validationContext, ValidationErrors errors);
    }

    public abstract class BaseValidator : IValidator
    {
        private IList actions = new ArrayList();

        /// <summary>The expression whose value is checked.</summary>
        public string Test { get; set; }

        /// <summary>When set, the validator checks only objects for which this expression is true.</summary>
        public string When { get; set; }

        public IList Actions
        {
            get { return actions; }
            set { actions = value ?? new ArrayList(); }
        }

        public bool Validate(object validationContext, ValidationErrors errors)
        {
            if (!string.IsNullOrEmpty(When) && !ValidationExpression.IsTrue(ValidationExpression.Evaluate(When, validationContext)))
                return true;
            bool valid = IsValid(validationContext, errors);
            foreach (IValidationAction action in actions) action.Execute(valid, validationContext, errors);
            return valid;
        }

        protected abstract bool IsValid(object validationContext, ValidationErrors errors);

        protected object EvaluateTest(object validationContext)
        {
            return string.IsNullOrEmpty(Test) ? validationContext : ValidationExpression.Evaluate(Test, validationContext);
        }
    }

    /// <summary>Valid when every validator of the group is; all of them run, so every failing rule adds its errors.</summary>
    public class ValidatorGroup : BaseValidator
    {
        private IList validators = new ArrayList();

        public IList Validators
        {
            get { return validators; }
            set { validators = value ?? new ArrayList(); }
        }

        protected override bool IsValid(object validationContext, ValidationErrors errors)
        {
            bool valid = true;
            foreach (IValidator validator in validators)
                valid &= validator.Validate(validationContext, errors);
            return valid;
        }
    }

    /// <summary>Valid when the tested value is there: not null, not blank text, not DateTime.MinValue, not a zero number, not an empty collection.</summary>
    public class RequiredValidator : BaseValidator
    {
        protected override bool IsValid(object validationContext, ValidationErrors errors)
        {
            return HasValue(EvaluateTest(validationContext));
        }

        public static bool HasValue(object value)
        {
            if (value == null) return false;
            var text = value as string;
            if (text != null) return text.Trim().Length > 0;
            if (value is System.DateTime) return (System.DateTime)value != System.DateTime.MinValue;
            if (ValidationExpression.IsNumber(value)) return System.Convert.ToDecimal(value) != 0;
            if (value is char) return (char)value != '\0';
            var collection = value as ICollection;
            return collection == null || collection.Count > 0;
        }
    }

    /// <summary>Valid when the Test expression is true.</summary>
    public class ConditionValidator : BaseValidator
    {
        protected override bool IsValid(object validationContext, ValidationErrors errors)
        {
            return ValidationExpression.IsTrue(EvaluateTest(validationContext));
        }
    }

    /// <summary>Valid when the tested text matches the pattern Expression; an empty value passes (required values are a RequiredValidator's job).</summary>
    public class RegularExpressionValidator : BaseValidator
    {
        public string Expression { get; set; }

        protected override bool IsValid(object validationContext, ValidationErrors errors)
        {
            object value = EvaluateTest(validationContext);
            if (value == null || value.ToString().Length == 0) return true;
            return Regex.IsMatch(value.ToString(), Expression ?? "");
        }
    }
}

namespace Spring.Validation.Actions
{
    /// <summary>When the validator fails, adds the message under each provider.</summary>
    public class ErrorMessageAction : IValidationAction
    {
        public ErrorMessageAction(string messageId, params string[] providers)
        {
            MessageId = messageId;
            Providers = providers ?? new string[0];
        }

        public string MessageId { get; private set; }
        public string[] Providers { get; private set; }

        public void Execute(bool isValid, object validationContext, ValidationErrors errors)
        {
            if (isValid) return;
            foreach (string provider in Providers) errors.AddError(provider, new ErrorMessage(MessageId));
        }
    }
}
