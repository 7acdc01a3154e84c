/*
 * Keeps an ordered list of column names in the ArrayList base and a dictionary from each name to
 * its FieldDisplayStyle. Constructors take "name:value" strings or FieldDefinition objects, and
 * the same name list feeds both parts. The int indexer goes from position to name to style. Change
 * events from the field styles are passed on to DisplayStyleChanged listeners. From the styles it
 * builds a DataGrid table style, a property-descriptor collection, and a '#'-joined style string
 * that the copy constructor parses back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace VelneLin
{
    public class ClassDisplayStyle : ArrayList
    {
        /// <summary>
        /// Keyed by column name. Init uses Add, so a duplicate name throws ArgumentException during
        /// construction.
        /// </summary>
        private IDictionary<string, FieldDisplayStyle> hash;
        private Type colorerType;
        private EventHandler DisplayStyleChanegdEvent;

        public Type ColorerType
        {
            get { return colorerType; }
            set { 
                colorerType = value; 
                // Only fields whose ColorProperty is null or empty take the new colorer; fields
                // with their own ColorProperty keep theirs.
                foreach ( var item in hash )
                {
                    if ( string.IsNullOrEmpty(item.Value.ColorProperty) )
                    {
                        item.Value.ColorerType = value;
                    }
                }
            }
        }

        /// <summary>
        /// The base receives the names and Init builds the styles from the same input, so the list
        /// order and the dictionary keys come from one source.
        /// </summary>
        public ClassDisplayStyle(params string[] columns)
            : base(GetNamesArray(columns))
        {
            Init(columns);

        }
        //-----------------------------------------------------------------
        private void Init(object[] description)
        {
            hash = new Dictionary<string, FieldDisplayStyle>();
            foreach (object o in description)
            {
                // The style's Name becomes the key, and the int indexer finds it through the name
                // in the base list, so both must agree.
                FieldDisplayStyle newStyle = makeNewStyle(o);
                hash.Add(newStyle.Name, newStyle);
                // Only styles created here are subscribed; a style stored later through an indexer
                // setter does not raise DisplayStyleChanged.
                newStyle.StyleChanged += OnStyleChanged;
            }
        }
        //-----------------------------------------------------------------
        private static FieldDisplayStyle makeNewStyle(object o)
        {
            if (o is FieldDefinition)
            {
                return new FieldDisplayStyle((FieldDefinition)o);
            }
            // Splits on every colon. "Price:abc" gives name "Price" and value "abc", "Price" gives
            // value "", and "a:b:c" gives value "b" and drops "c".
            string[] styleAndValue = o.ToString().Split(':');
            string val = styleAndValue.Length > 1 ? styleAndValue[1] : "";
            return new FieldDisplayStyle(styleAndValue[0], val);
        }
        //-----------------------------------------------------------------
        public ClassDisplayStyle(ClassDisplayStyle style)
            : this(style.MakeStyleString().Split('#'))
        {
        }
        //=================================================
        public ClassDisplayStyle(params FieldDefinition[] fieldDefinitions)
            : base(GetNamesArray(fieldDefinitions))
        {
            Init(fieldDefinitions);
        }
        //=================================================
        public ClassDisplayStyle(params object[] styleDescription)
            : base(GetNamesArray(styleDescription))
        {
            Init(styleDescription);
        }
        //-----------------------------------------------------------------
        private static ICollection GetNamesArray(object[] definitions)
        {
            var names = new string[definitions.Length];
            for (int i = 0; i < definitions.Length; i++)
            {
                // A FieldDefinition gives its PropertyName; anything else is cast to string and
                // cut at the first colon. An input that is neither throws InvalidCastException.
                names[i] = definitions[i] is FieldDefinition ? ((FieldDefinition)definitions[i]).PropertyName : ((string)definitions[i]).Split(':')[0];
            }
            return names;
        }
        //-----------------------------------------------------------------
        private void OnStyleChanged(object sender, EventArgs e)
        {
            if (DisplayStyleChanegdEvent != null)
            {
                DisplayStyleChanegdEvent(sender, e);
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown name. Setting replaces the style under that
        /// name but leaves the column list as it is.
        /// </summary>
        public FieldDisplayStyle this[string column]
        {
            get { return hash[column]; }
            set { hash[column] = value; }
        }

        public FieldDisplayStyle this[int columnNumber]
        {
            // Position maps to a name in the base list, and the name maps to a style. For example,
            // the columns "Id", "Name" make this[1] the style stored under "Name".
            get { return hash[(string)base[columnNumber]]; }
            set { hash[(string)base[columnNumber]] = value; }
        }

        public static ClassDisplayStyle DefaultStyle(Type classType)
        {
            // GetField with default binding finds only a public field. GetValue(null) means the
            // field is expected to be static.
            FieldInfo defaultStyleInfo = classType.GetField("defaultDisplayStyle");
            var foundStyle = defaultStyleInfo != null ? defaultStyleInfo.GetValue(null) as ClassDisplayStyle: null;
            // Throws BOException both when the field is missing and when its value is not a
            // ClassDisplayStyle.
            if ( foundStyle == null ) {
                throw new BOException("No defaultDisplayStyle in class "+classType.Name);
            }
            return foundStyle;
        }

        public DataGridTableStyle GetDataGridStyle(string styleName)
        {
            var style = new DataGridTableStyle();
            style.MappingName = styleName;
            style.GridColumnStyles.Clear();
            for (int i = 0; i < Count; i++)
            {
                // Columns are added in list order, so the grid shows them as the style lists them.
                style.GridColumnStyles.Add(this[i].CreateDataGridColumnStyle());
            }
            return style;
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Возвращает массив Дескрипторов свойства
        /// </summary>
        /// <returns>Массив Дескрипторов свойства</returns>
        public PropertyDescriptorCollection GetPropertyDescriptorsArray()
        {
            BOPropertyDescriptor[] pa = new BOPropertyDescriptor[Count];
            for (int i = 0; i < Count; i++)
            {
                // These descriptors are set on the field styles by
                // BODataSource.CreateStyleDescriptors, so the array reflects the last data source
                // that assigned this style.
                pa[i] = this[i].PropertyDescriptor;
            }

            return new PropertyDescriptorCollection(pa);
        }
        //-----------------------------------------------------------------
        public override IEnumerator GetEnumerator()
        {
            // Enumeration yields FieldDisplayStyle objects, not the name strings that ArrayList
            // would yield.
            return new ClassDisplayStyleEnumerator(this);
        }
        //-----------------------------------------------------------------
        public string MakeStyleString()
        {
            var sb = new StringBuilder();
            for (int i = 0; i < Count; i++)
            {
                FieldDisplayStyle fds = this[i];
                if (sb.Length != 0)
                {
                    // With two fields whose param strings are "A" and "B", the result is "A#B".
                    sb.Append("#");
                }
                sb.Append(fds.MakeParamString());
            }
            return sb.ToString();
        }
        //-----------------------------------------------------------------
        public string StyleString
        {
            get
            {
                return MakeStyleString();
            }
        }
        //-----------------------------------------------------------------
        public int IndexOf(FieldDisplayStyle style)
        {
            // Looks up the style's name in the name list, giving -1 when no column has that name.
            return base.IndexOf(style.Name);
        }
        
        /// <summary>
        /// This event occurse, when some display style property changed
        /// </summary>
        public event EventHandler DisplayStyleChanged
        {
            // Synchronized accessors lock on the instance while the handler list is changed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { DisplayStyleChanegdEvent += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { DisplayStyleChanegdEvent -= value; }
        }
    }
    //=================================================
    class ClassDisplayStyleEnumerator : IEnumerator
    {
        public ClassDisplayStyle classDisplayStyle;
        int i;
        private readonly int count;

        public ClassDisplayStyleEnumerator(ClassDisplayStyle classDisplayStyle)
        {
            this.classDisplayStyle = classDisplayStyle;
            count = classDisplayStyle.Count;
            Reset();
        }

        public bool MoveNext()
        {
            ++i;
            if (i >= count)
            {
                return false;
            }
            return true;
        }

        public void Reset()
        {
            i = -1;
        }

        public object Current
        {
            get { return classDisplayStyle[i]; }
        }
    }
}
