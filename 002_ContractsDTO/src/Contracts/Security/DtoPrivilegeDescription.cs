using System;

namespace Contracts
{
    /// <summary>
    /// A privilege with the text that names it in the role editor.
    /// </summary>
    [Serializable]
    public class DtoPrivilegeDescription
    {
        public DtoPrivilegeDescription()
        {
        }

        public DtoPrivilegeDescription(Privilege privilege, string description)
        {
            Privilege = privilege;
            Description = description;
        }

        public Privilege Privilege { get; set; }

        public string Description { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
