/*
 * Exposes one entry of a student's Marks, keyed by a long id, as an editable string-typed column
 * for DtoStudentWithMarks rows. Reading turns the stored mark value into text with ToStringValue.
 * Writing parses text back through FromStringValue, called on the existing value, and stores the
 * result.
 */
using System;
using System.ComponentModel;
using Contracts.DTO;

namespace GUI.Core.Views.Marks
{
    public class MarksPropertyDescriptor : PropertyDescriptor
    {
        private readonly Type componentType = typeof(DtoStudentWithMarks);
        private readonly Type propertyType = typeof(String);
        private const Boolean isReadOnly = false;
        private readonly long key;

        public MarksPropertyDescriptor(long key, String name, params Attribute[] attrs) : base(name, attrs)
        {
            this.key = key;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object  GetValue(object component)
        {
            DtoStudentWithMarks student = (DtoStudentWithMarks)component;
            // A key with no entry reads as null, which shows as an empty cell.
            if (student.Marks.ContainsKey(key))
                return student.Marks[key].Value.ToStringValue();
            else
                return null;
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            DtoStudentWithMarks student = (DtoStudentWithMarks)component;
            // Unlike GetValue, this does not check the key, so the entry for it must already
            // exist. The parsing is done by the current value object.
            student.Marks[key].Value = student.Marks[key].Value.FromStringValue((string)value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return componentType; }
        }

        public override bool IsReadOnly
        {
            get { return isReadOnly; }
        }

        public override Type PropertyType
        {
            get { return propertyType; }
        }
    }
}
