/*
 * Describes a class filter that cannot be edited: Show only displays a message saying predefined
 * filters can't be edited. The property name is written and read back through custom
 * serialization, beside the base filter state.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using GUI.Core.QueryDesigner.Filter;
using GUI.Core.QueryDesigner.Filter.Expressions;

namespace GUI.Core.QueryDesigner.Windows.UI
{
    [Serializable]
    public class PredefinedClassFilter : QDClassFilter
    {
        protected PredefinedClassFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one GetObjectData writes; GetValue throws if the entry is
            // missing.
            PropertyName = (string)info.GetValue("propertyName", typeof(string));
        }

        public PredefinedClassFilter(ValvalixObjectShape shape, string propertyName, IFilter filter, IFilterExpression expression)
            : base(shape, propertyName, filter, expression)
        {
            PropertyName = propertyName;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Runs after the base data so both sets of entries travel together.
            info.AddValue("propertyName", PropertyName);
        }

        public override void Show()
        {
            MessageBox.Show("Предопределенные фильтры нельзя редактировать");
        }
    }
}
