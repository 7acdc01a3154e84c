using System;

namespace Contracts.DTO.Profile
{
    /// <summary>
    /// A student that can be put into a profile group.
    /// </summary>
    [Serializable]
    public class DtoStudentInProfile : DtoIdentified
    {
    }
}
