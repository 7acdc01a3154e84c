using System;

namespace Contracts.DTO.ProverimCom
{
    /// <summary>
    /// A mark of a conflicting lesson in an import from ProverimCom. No caller reads its fields yet.
    /// </summary>
    [Serializable]
    public class ConflictingMark
    {
    }
}
