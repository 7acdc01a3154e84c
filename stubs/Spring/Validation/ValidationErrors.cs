// Stand-in for Spring.NET (not served by any registry): validation results, as the views and
// presenters of this program use them. Errors are kept per provider (the key a view binds a
// control to) and resolved to texts through a message source.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Spring.Context;

namespace Spring.Validation
{
    public interface IValidator
    {
        /// <summary>Checks <paramref name="validationContext"/>, adds what fails to <paramref name="errors"/>, and tells whether it passed.</summary>
        bool Validate(object validationContext, ValidationErrors errors);
    }

    /// <summary>A message id and the arguments of its text.</summary>
    public class ErrorMessage
    {
        public ErrorMessage(string id, params object[] parameters)
        {
            Id = id;
            Parameters = parameters ?? new object[0];
        }

        public string Id { get; private set; }
        public object[] Parameters { get; private set; }

        /// <summary>The text of the message id from the message source (the id itself without one).</summary>
        public string GetMessage(IMessageSource messageSource)
        {
            if (messageSource == null) return Id;
            return messageSource.GetMessage(Id, Parameters);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ErrorMessage;
            return other != null && other.Id == Id && other.Parameters.SequenceEqual(Parameters);
        }

        public override int GetHashCode()
        {
            return Id == null ? 0 : Id.GetHashCode();
        }

        public override string ToString()
        {
            return Id;
        }
    }

    public class ValidationErrors
    {
        private readonly Dictionary<string, List<ErrorMessage>> errors = new Dictionary<string, List<ErrorMessage>>();

        /// <summary>Adds the message under the provider; the same message twice is kept once.</summary>
        public void AddError(string provider, ErrorMessage message)
        {
            List<ErrorMessage> list;
            if (!errors.TryGetValue(provider, out list)) errors[provider] = list = new List<ErrorMessage>();
            if (!list.Contains(message)) list.Add(message);
        }

        public void MergeErrors(ValidationErrors other)
        {
            if (other == null) return;
            foreach (KeyValuePair<string, List<ErrorMessage>> pair in other.errors)
                foreach (ErrorMessage message in pair.Value)
                    AddError(pair.Key, message);
        }

        public bool IsEmpty
        {
            get { return errors.Count == 0; }
        }

        /// <summary>The providers that have errors.</summary>
        public IList Providers
        {
            get { return new ArrayList(errors.Keys); }
        }

        /// <summary>The ErrorMessages of the provider (an empty list when it has none).</summary>
        public IList GetErrors(string provider)
        {
            List<ErrorMessage> list;
            return errors.TryGetValue(provider, out list) ? new ArrayList(list) : new ArrayList();
        }

        /// <summary>The texts of the provider's errors.</summary>
        public IList GetResolvedErrors(string provider, IMessageSource messageSource)
        {
            var result = new ArrayList();
            foreach (ErrorMessage message in GetErrors(provider)) result.Add(message.GetMessage(messageSource));
            return result;
        }
    }
}
