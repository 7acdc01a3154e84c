/*
 * Flag test: HasValue returns true when every bit of value is also set in visibility, so a zero
 * value always passes.
 */
using System;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    public static class RoleVisibilityExtensions
    {
        public static bool HasValue(this RoleVisibility visibility, RoleVisibility value)
        {
            return (visibility & value) == value;
        }
    }
}
