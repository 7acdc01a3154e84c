using System;

namespace Contracts.DTO.ProverimCom
{
    /// <summary>
    /// A student's mark that could not be imported from ProverimCom as it stands. No caller reads its fields yet.
    /// </summary>
    [Serializable]
    public class ConflictingStudentMark
    {
    }
}
