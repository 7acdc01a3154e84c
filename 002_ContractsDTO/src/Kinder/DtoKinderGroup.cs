using System;

namespace Contracts.DTO.Kinder
{
    /// <summary>
    /// A preschool group and the number of children in it.
    /// </summary>
    [Serializable]
    public class DtoKinderGroup
    {
        public string NameGroup { get; set; }

        public int KinderCount { get; set; }
    }
}
