/*
 * Inherits id-based equality from DtoIdentified, so two roles with the same positive id are equal
 * even when their names or privileges differ.
 */
using System;
using Contracts.DTO;

namespace Contracts
{
    /// <summary>
    /// A named set of privileges given to users.
    /// </summary>
    [Serializable]
    public class DtoRole : DtoIdentified
    {
        public DtoRole()
        {
        }

        public DtoRole(string name, string description, Privilege[] privileges)
        {
            Name = name;
            Description = description;
            Privileges = privileges;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public Privilege[] Privileges { get; set; }

        public override string ToString()
        {
            // The role is shown by its name wherever it is turned into a string.
            return Name;
        }
    }
}
