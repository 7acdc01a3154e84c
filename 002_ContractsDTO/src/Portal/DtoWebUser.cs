using System;

namespace Contracts.DTO.Portal
{
    /// <summary>
    /// An account of the web portal, which can be blocked.
    /// </summary>
    [Serializable]
    public class DtoWebUser : DtoIdentified
    {
        public string Name { get; set; }

        public bool Blocked { get; set; }
    }
}
