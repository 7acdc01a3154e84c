/*
 * Declares Sum, which turns a sequence of T into a single T.
 */
using System.Collections.Generic;

namespace Contracts.DTO
{
    public interface ISummarable<T>
    {
        T Sum(IEnumerable<T> x);
    }
}
