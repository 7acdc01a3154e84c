using System;

namespace GUI.Core.Documents
{
    public enum EntityAccessType
    {
        StudentCard
    }

    public enum EntityAccess
    {
        Read
    }

    /// <summary>
    /// Marks a member that gives the given kind of access to an entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class AccessAttribute : Attribute
    {
        public AccessAttribute(EntityAccessType type, EntityAccess access)
        {
            Type = type;
            Access = access;
        }

        public EntityAccessType Type { get; private set; }
        public EntityAccess Access { get; private set; }
    }
}
