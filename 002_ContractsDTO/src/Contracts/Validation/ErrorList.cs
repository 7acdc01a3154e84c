using System;
using System.Collections.Generic;
using System.Linq;

namespace Contracts.Validation
{
    /// <summary>
    /// Errors found by a check: those bound to the id of the object they concern, and unbound ones
    /// that concern the whole operation.
    /// </summary>
    [Serializable]
    public class ErrorList
    {
        private readonly Dictionary<long, List<string>> boundErrors = new Dictionary<long, List<string>>();
        private readonly List<string> unboundErrors = new List<string>();

        public void AddError(long id, string message)
        {
            List<string> messages;
            if (!boundErrors.TryGetValue(id, out messages))
            {
                messages = new List<string>();
                boundErrors.Add(id, messages);
            }
            messages.Add(message);
        }

        public void AddError(string message)
        {
            unboundErrors.Add(message);
        }

        public bool HasErrors
        {
            get { return HasUnboundErrors || boundErrors.Count > 0; }
        }

        public bool HasUnboundErrors
        {
            get { return unboundErrors.Count > 0; }
        }

        public IList<string> GetUnboundErrors()
        {
            return unboundErrors.ToList();
        }

        /// <summary>
        /// The errors bound to one object; empty when it has none.
        /// </summary>
        public IList<string> GetErrors(long id)
        {
            List<string> messages;
            return boundErrors.TryGetValue(id, out messages) ? messages.ToList() : new List<string>();
        }

        /// <summary>
        /// The unbound errors first, then those of each object.
        /// </summary>
        public IEnumerable<string> GetAllErrors()
        {
            return unboundErrors.Concat(boundErrors.Values.SelectMany(m => m));
        }
    }
}
