/*
 * Exposes a read-only value taken from a nested object. GetValue reads the public property
 * propname of the component, then the property called Name on that result. A null component or
 * null intermediate object yields an empty string. DisplayName falls back to the base name until
 * SetDisplayName supplies one. Writing and serialization checks throw NotSupportedException.
 */
using System;
using System.ComponentModel;

namespace VelneLin
{
    public class ChildPropertyDescriptor : PropertyDescriptor
    {
        private string propname;
        private string displayName;

        public override string DisplayName
        {
            get { return displayName != null ? displayName : base.DisplayName; }
        }

        public void SetDisplayName(string name)
        {
            displayName = name;
        }

        public ChildPropertyDescriptor(string propname, string name)
            : base(name, new Attribute []{})
        {
            this.propname = propname;
        }

        #region PropertyDescriptor Members
        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override object GetValue(object component)
        {
            if (component == null)
                return "";
            // Both lookups expect a public property of that name; GetProperty returns null when
            // none exists, and the call on it then throws.
            object obj = component.GetType().GetProperty(propname).GetValue(component, new object [0]);
            if (obj == null)
                return "";
            return obj.GetType().GetProperty(Name).GetValue(obj, new object[0]);
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotSupportedException();
        }
        #endregion
        public override Type ComponentType
        {
            get { return typeof(object); }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(string); }
        }




    }
}
