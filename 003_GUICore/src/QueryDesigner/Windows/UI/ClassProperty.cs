using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.QueryDesigner;
using GUI.Core.QueryDesigner.Filter;

namespace GUI.Core.QueryDesigner.Windows.UI
{
    /// <summary>
    /// A row of a class shape: a property of the class, the filter that edits its conditions and
    /// where the shape drew it. A property whose type is a class has a connector, the start of a
    /// join to a shape of that class.
    /// </summary>
    public class ClassProperty : IHasFilter
    {
        private ValvalixObjectShape owner;

        public ClassProperty(PropertyMetadata property, IFilter filter)
            : this(property.Name, filter)
        {
            Property = property;
        }

        public ClassProperty(string propertyName, IFilter filter)
        {
            PropertyName = propertyName;
            Filter = filter;
        }

        /// <summary>
        /// Null for the rows that are no property of the schema, such as "Текст".
        /// </summary>
        public PropertyMetadata Property { get; private set; }

        public string PropertyName { get; private set; }

        /// <summary>
        /// The property as the select list names it after its shape's alias.
        /// </summary>
        public string DottedName
        {
            get { return "." + PropertyName; }
        }

        public IFilter Filter { get; set; }

        public QDPropertyConnector Connector { get; private set; }

        public ValvalixObjectShape Owner
        {
            get { return owner; }
            set
            {
                owner = value;
                if (Property != null && Property.PropertyType is ClassMetadata)
                {
                    Connector = new QDPropertyConnector(this);
                    owner.Connectors.Add(Connector);
                }
            }
        }

        public bool Checked
        {
            get { return ButtonState == ButtonState.Checked; }
            set { ButtonState = value ? ButtonState.Checked : ButtonState.Normal; }
        }

        public ButtonState ButtonState { get; set; }
        public bool Selected { get; set; }
        public RectangleF Rect { get; set; }
        public RectangleF TypeRect { get; set; }
        public RectangleF NameRect { get; set; }
        public Rectangle CheckBoxRect { get; set; }

        /// <summary>
        /// A property of a class type brings a shape of that class in, joined to this row; any other
        /// property opens its filter, and a condition set there is added to the shape's filters.
        /// </summary>
        public void OnDoubleClick()
        {
            if (Connector != null)
            {
                Owner.OwningPresenter.AddConnectedObject(Connector);
                return;
            }
            if (Filter == null)
                return;
            Filter.ShowFilter(PropertyName, Owner.Alias, null);
            if (Filter.Expression != null)
                Owner.FilterCollection.Add(new QDClassFilter(Owner, PropertyName, Filter, Filter.Expression));
        }
    }

    public class ClassPropertyCollection : List<ClassProperty>
    {
        /// <summary>
        /// The rows ticked for the select list.
        /// </summary>
        public IEnumerable<ClassProperty> CheckedItems
        {
            get { return this.Where(p => p.Checked).ToList(); }
        }
    }
}
