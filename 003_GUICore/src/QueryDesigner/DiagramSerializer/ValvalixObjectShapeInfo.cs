/*
 * Holds a diagram shape's position, alias, class name, selected property names and filters in a
 * form the XML serializer can write and read back. The shape constructor copies only the class
 * name, the coordinates and the alias. Both constructors leave SelectedProperties and Filters
 * empty, so the caller fills them afterward.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace GUI.Core.QueryDesigner.DiagramSerializer
{
    public class ValvalixObjectShapeInfo
    {
        public float Y { get; set; }

        public float X { get; set; }

        /// <summary>
        /// Псевдоним ObjectShape-а
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// Имя типа класса
        /// </summary>
        public string ClassTypeName { get; set; }

        /// <summary>
        /// Множество выбранных свойств
        /// </summary>
        public StringCollection SelectedProperties { get; set; }

        /// <summary>
        /// Список фильтров
        /// </summary>
        public List<FilterInfo> Filters { get; set; }

        public ValvalixObjectShapeInfo()
        {
            // Created here so callers can add items without a null check.
            this.SelectedProperties = new StringCollection();
            this.Filters = new List<FilterInfo>();
        }

        public ValvalixObjectShapeInfo(Windows.UI.ValvalixObjectShape shape)
        {

            this.ClassTypeName = shape.ClassFullName;
            this.X = shape.X;
            this.Y = shape.Y;
            this.Alias = shape.Alias;
            this.SelectedProperties = new StringCollection();

            this.Filters = new List<FilterInfo>();
        }
    }
}
