/*
 * Describes how one business-object property is shown as a grid column: caption, width, read-only
 * flag, cell style, date format, boolean texts, progress maximum, colouring and dictionary values.
 * An instance is built either by copying a FieldDefinition or from a name plus a
 * semicolon-separated "key = value" parameter string, which is parsed during construction. Width
 * is kept in step with the column through events: reading Width raises WidthPropertyRequested,
 * setting it raises WidthChangedThroughSetter and then StyleChanged, and the column made by
 * CreateDataGridColumnStyle writes resize results back through OnWidthChanged. PropertyDescriptor
 * must be assigned before PropertyType is read.
 */
namespace VelneLin
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CYMEREX.Interfaces;


    /// <summary>
    /// Стиль описывает отображение одного поля в таблице
    /// Описание поля,  определяющее его отображение в компоненте
    /// </summary>
    public partial class FieldDisplayStyle
    {
        #region Event for changed visual style of column
        public event EventHandler StyleChanged;
        private void OnStyleChanged()
        {
            if (StyleChanged != null)
                StyleChanged(this, new EventArgs());
        }
        public event EventHandler WidthChangedThroughSetter;
        private void OnWidthChangedThroughSetter(object o, EventArgs e)
        {
            if (WidthChangedThroughSetter != null)
                WidthChangedThroughSetter(o, e);
            // StyleChanged is raised after the width event, so StyleChanged listeners already see
            // the new width.
            OnStyleChanged();
        }
        /// <summary>
        /// Writes the field directly rather than the Width setter, so a column resize raises no
        /// events back. If the sender is another FieldDisplayStyle, reading its Width first raises
        /// that style's WidthPropertyRequested.
        /// </summary>
        void OnWidthChanged(object sender, EventArgs e)
        {
            if (sender is FieldDisplayStyle)
            {
                width = (sender as FieldDisplayStyle).Width;
            }
            if (sender is BODataGridColumn)
            {
                width = (sender as BODataGridColumn).Width;
            }
        }
        /// <summary>
        /// Raised on every Width read, so a listener can refresh the internal width field before it
        /// is returned.
        /// </summary>
        public event EventHandler WidthPropertyRequested;
        private void OnWidthPropertyRequested(FieldDisplayStyle style, EventArgs args)
        {
            if (WidthPropertyRequested != null)
                WidthPropertyRequested(style, args);
        }
        #endregion
        /// <summary>
        /// A value with no '.' or ',' is the name of a BOBrushes property on the row object.
        /// Otherwise it is a colorer type name, resolved by ParseColorProperty.
        /// </summary>
        string colorProperty;
        IBOColorer colorer;
        Type colorerType;
        string caption;
        /// <summary>
        /// Описание параметров в строковом представлении из атрибута
        /// </summary>
        readonly string paramString;
        /// <summary>
        /// свойство для этого стиля поля
        /// </summary>
        BOPropertyDescriptor propertyDescriptor;
        /// <summary>
        /// Cached from the first object passed to GetBrushes and reused for every later object, so
        /// all rows are assumed to share one type.
        /// </summary>
        System.Reflection.PropertyInfo brushesPropertyInfo;
        /// <summary>
        /// Словарь значений для словарного типа данных
        /// </summary>
        IDictionaryProperty dictionary;
        /// <summary>
        /// Created only by ParseProgressSourceClass, and used by GetProgressMaxValue when the
        /// source type is Class.
        /// </summary>
        IBOProgressSource progressSourceClass;

        public bool IsCalendar { get; private set; }

        #region public properties
        public int MaxInputLength { get; private set; }
        public ProgressCellStyle ProgressCellStyle {get; private set; }
        public FieldDefinition.ColumnSourceDelegate DictionaryColumnSourceDelegate{ get; private set; }
        public FieldDefinition.CellSourceDelegate DictionaryCellSourceDelegate { get; private set; }
        public IEnumerable DictionaryColumnSource { get; private set; }
        public string ValueMember { get; private set; }
        public CellStyle CellStyle { get; private set; }
        public bool IsColorerClassExists { get; private set; }
        public bool IsCheckBox { get; set; }
        public string TrueValue { get; set; }
        public string FalseValue { get; set; }
        /// <summary>
        /// Format - у date time
        /// </summary>
        public DateTimeFormat DateFormat { get; private set; }
        public string HeaderToolTip { get; private set; }
        public string Name { get; private set; }
        #endregion

        public FieldDisplayStyle(string name)
            : this(name, "")
        {
        }
        /// <summary>
        /// Starts as true, so a style built from a string stays read-only unless "ReadOnly = false"
        /// appears in it.
        /// </summary>
        bool readOnly = true;
        /// <summary>
        /// A value of -1 means no width is set, and CreateDataGridColumnStyle then leaves the
        /// column's default width.
        /// </summary>
        internal int width = -1;

        /// <summary>
        /// ProgressSource and ProgressSourceType are assigned before ParseProgressSourceClass runs,
        /// because that method reads ProgressSource. Width goes through the setter, so its events
        /// fire, but a new instance has no subscribers yet. Unlike the string constructor, no
        /// defaults are applied here: TrueValue, FalseValue and DisplayMember come straight from
        /// the definition.
        /// </summary>
        public FieldDisplayStyle(FieldDefinition fieldDefinition)
        {
            CellStyle = fieldDefinition.CellStyle;
            Name = fieldDefinition.PropertyName;
            caption = fieldDefinition.DisplayName;
            DisplayMember = fieldDefinition.DictionaryDisplayMember;
            ValueMember = fieldDefinition.DictionaryValueMember;
            DictionaryColumnSource = fieldDefinition.DictionarySource;
            DictionaryColumnSourceDelegate = fieldDefinition.DictionaryColumnSourceDelegate;
            DictionaryCellSourceDelegate = fieldDefinition.DictionaryCellSourceDelegate;
            readOnly = fieldDefinition.ReadOnly;
            ProgressCellStyle = fieldDefinition.ProgressCellStyle;
            ProgressSource = fieldDefinition.ProgressSourceName;
            ProgressSourceType = fieldDefinition.ProgressSourceType;
            if (ProgressSourceType == ProgressSourceType.Class)
                ParseProgressSourceClass();
            Progress = fieldDefinition.ProgressMaxValue;
            IsCalendar = fieldDefinition.CellStyle == CellStyle.Calendar;
            DateFormat = fieldDefinition.DateTimeFormat;
            DropDownStyle = fieldDefinition.DropDownStyle;
            MaxInputLength = fieldDefinition.MaxInputLength;
            HeaderToolTip = fieldDefinition.HeaderToolTip;
            Width = fieldDefinition.Width;
            TrueValue = fieldDefinition.TrueValue;
            FalseValue = fieldDefinition.FalseValue;
            if (fieldDefinition.ColorerType != null)
            {
                assignColorer(fieldDefinition.ColorerType);
            }
            StringSourceForProgress = fieldDefinition.StringSourceForProgress;
            
        }


        /// <summary>
        /// Defaults are set before ParseParamString so the string can override them. For example,
        /// "Caption = Sum; W = 80; R = false" yields caption "Sum", width 80 and readOnly false,
        /// while Length stays 32767.
        /// </summary>
        public FieldDisplayStyle(string name, string pars)
        {
            // значения по умолчанию.
            TrueValue = "True";
            DateFormat = DateTimeFormat.Date;
            FalseValue = "False";
            MaxInputLength = 32767;
            ProgressSourceType = ProgressSourceType.None;
            DisplayMember = "Text";
            ValueMember = "Self";
            Name = name;
            paramString = pars;
            // проверить определен ли словарный тип
            ParseParamString();
        }

        #region properties
        /// <summary>
        /// Тип свойства для данного стиля
        /// </summary>
        public Type PropertyType
        {
            get
            {
                return PropertyDescriptor.PropertyType;
            }
        }

        /// <summary>
        /// Заголовок колонки для данного поля
        /// </summary>
        public string Caption
        {
            // The fallback order is the explicit caption, then the descriptor's DisplayName, then
            // Name.
            get
            {
                if (string.IsNullOrEmpty(caption))
                {
                    if (PropertyDescriptor != null)
                        return PropertyDescriptor.DisplayName;

                    return Name;
                }
                return caption;
            }
        }

        /// <summary>
        /// Ширина колонки
        /// </summary>
        public int Width
        {
            get
            {
                // запросить из внешнего источника ширину
                OnWidthPropertyRequested(this, new EventArgs());

                return width;
            }
            set
            {
                width = value;
                OnWidthChangedThroughSetter(this, new EventArgs());
            }
        }

        public BOPropertyDescriptor PropertyDescriptor
        {
            get
            {
                return propertyDescriptor;
            }
            // The style's read-only flag is copied into the descriptor here, and
            // BOPropertyDescriptor.SetValue ignores writes when that flag is set. Only this setter
            // copies the flag; the ReadOnly setter does not touch a descriptor that is already
            // assigned.
            set
            {
                propertyDescriptor = value;
                if (propertyDescriptor != null)
                    propertyDescriptor.ReadOnly = readOnly;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                // StyleChanged is raised only when the value actually changes.
                if (readOnly != value)
                {
                    readOnly = value;
                    OnStyleChanged();
                }
            }
        }


        /// <summary>
        /// Splits the string on ';' and each command on '='. Keys are matched case-insensitively
        /// after trimming, and only the text between the first and second '=' is used as the value.
        /// An unknown key that has a value throws BOException, while an unknown bare word,
        /// including an empty segment left by a trailing ';', is skipped.
        /// </summary>
        private void ParseParamString()
        {
            if (paramString=="")
                return;
            
            string[] commands = paramString.Split(';');
            foreach (string command in commands)
            {
                // Если команда имеет вид:   "Команда = параметры"
                string[] _params = command.Split('=');
                if (_params.Length > 1)
                {
                    string[] progressValues;
                    string parName = _params[1].Trim();
                    switch (_params[0].ToUpper().Trim())
                    {
                        // The value is split on '#' into options: "%" gives Percent,
                        // "showMaxValue" gives WithMaxValue, "value(N)" gives a fixed maximum,
                        // "property(Name)" reads the maximum from a row property, and
                        // "class(Type)" uses an IBOProgressSource. For example, "P = value(100)#%"
                        // gives Progress 100, source Value and style Percent.
                        case "PROGRESS":
                        case "P":
                            CellStyle = CellStyle.Progress;         //Да! - Мы указали тип прогрессивного
                            ProgressCellStyle = ProgressCellStyle.Simple;
                            // Check value of 'ProgressStyle' and 'ProgressMaxValue'
                            progressValues = parName.Split('#');
                            
                            foreach (string value in progressValues)
                            {
                                string progressValue = value.Trim();
                                if (progressValue == "%")
                                {
                                    ProgressCellStyle = ProgressCellStyle.Percent;
                                    continue;
                                }
                                if (progressValue.ToUpper() == "showMaxValue".ToUpper())
                                {
                                    ProgressCellStyle = ProgressCellStyle.WithMaxValue;
                                    continue;
                                }
                                if (progressValue.ToUpper().StartsWith("value".ToUpper()))
                                {
                                    // Splitting "value(100)" on '(' and ')' gives "value", "100"
                                    // and an empty string, so index 1 is the number.
                                    Progress = Convert.ToInt64(value.Split('(', ')')[1]);
                                    ProgressSourceType = ProgressSourceType.Value;
                                    continue;
                                }
                                if (progressValue.ToUpper().StartsWith("property".ToUpper()))
                                {
                                    ProgressSource = value.Split('(', ')')[1];
                                    ProgressSourceType = ProgressSourceType.Property;
                                    continue;
                                }
                                if (progressValue.ToUpper().StartsWith("class".ToUpper()))
                                {
                                    ProgressSource = value.Split('(', ')')[1];
                                    ProgressSourceType = ProgressSourceType.Class;
                                    ParseProgressSourceClass();
                                    continue;
                                }
                            }
                            // With no source option, the whole value is read as a number with an
                            // optional trailing '%'. For example, "P = 50%" gives Percent and
                            // Progress 50. A bare "%" leaves an empty string, and Convert.ToInt64
                            // throws FormatException.
                            if (ProgressSourceType == ProgressSourceType.None)
                            {
                                if (parName[parName.Length - 1] == '%')
                                    ProgressCellStyle = ProgressCellStyle.Percent;
                                parName = parName.TrimEnd(new char[] { '%' });
                                Progress = Convert.ToInt64(parName);
                                ProgressSourceType = ProgressSourceType.Value;
                            }
                            continue;
                        case "CAPTION":
                            caption = parName;
                            break;
                        case "HEADERTOOLTIP":
                            HeaderToolTip = parName;
                            break;
                        case "W": case "WIDTH":
                            // This sets the field directly, so no width or style events are raised
                            // during parsing.
                            width = Convert.ToInt32(parName);
                            break;
                        case "COLOR":
                            // This goes through the ColorProperty setter, so a colorer type is
                            // resolved and StyleChanged is raised right away.
                            ColorProperty = parName;
                            break;
                        case "R":
                        case "READONLY":
                            // Convert.ToBoolean accepts only "true" or "false" in any case; any
                            // other text throws FormatException.
                            readOnly = Convert.ToBoolean(parName);
                            break;
                        case "DICTIONARY":
                            CellStyle = CellStyle.Dictionary;
                            DisplayMember = parName;
                            break;
                        case "BOOL":
                            CellStyle = CellStyle.CustomBool;
                            // "Bool = Yes, No" sets TrueValue "Yes" and FalseValue "No". "Bool =
                            // checkbox" switches back to Ordinal and keeps the default
                            // "True"/"False" texts. Any other count of parts throws.
                            var mas = parName.Split(',');
                            if (mas.Length == 2)
                            {
                                TrueValue = mas[0].Trim();
                                FalseValue = mas[1].Trim();
                            }
                            else if (mas.Length == 1 && mas[0].Trim().ToUpper() == "CHECKBOX")
                                CellStyle = CellStyle.Ordinal;
                            else
                            {
                                throw new BOException("Неверные значения для поля типа bool в описании стиля");
                            }
                            break;
                        case "L":
                        case "LENGTH":
                            MaxInputLength = int.Parse(parName);
                            break;
                        default:
                            throw new BOException("Неизвестные параметры ClassDisplayType: " + _params[0].ToUpper().Trim());
                    }
                }
                else
                {
                    switch (command.ToUpper().Trim())
                    {
                        case "R":
                        case "READONLY":
                            readOnly = true;
                            break;
                        case "DICTIONARY":
                            CellStyle = CellStyle.Dictionary;
                            break;
                        // The chosen DateFormat decides how BOPropertyDescriptor.GetValue formats
                        // DateTime values: short date, full date and time, or short time.
                        case "DATE":
                            DateFormat = DateTimeFormat.Date;
                            break;
                        case "DATETIME":
                            DateFormat = DateTimeFormat.DateTime;
                            break;
                        case "TIME":
                            DateFormat = DateTimeFormat.Time;
                            break;
                        default:
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// Метод возвращает строковое представление стиля, в том формате, что и параметры в атрибуте класса
        /// </summary>
        /// <returns>строковое представление стиля</returns>
        public string MakeParamString()
        {
            // The output starts with "Name:" and continues in the key = value; form. For example,
            // a style named Sum with width 80, caption Total, not read-only and length 32767 gives
            // "Sum:Width = 80; Caption = Total; ReadOnly = False; Length = 32767". Reading Width
            // here raises WidthPropertyRequested.
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append(Name);
            builder.Append(':');
            builder.AppendFormat("Width = {0}", Width);
            builder.Append("; ");
            builder.AppendFormat("Caption = {0}", Caption);
            builder.Append("; ");
            builder.AppendFormat("ReadOnly = {0}", ReadOnly);
            builder.Append("; ");
            builder.AppendFormat("Length = {0}", MaxInputLength);
            if (Progress.HasValue)
            {
                builder.Append("; ");
                builder.Append(String.Format("Progress = {0}", Progress.Value));
            }
            // After ColorerType is set to null this holds null, so no Color entry is
            // emitted.
            if (ColorProperty != null)
            {
                builder.Append("; ");
                builder.Append(String.Format("Color = {0}", ColorProperty));
            }

            return builder.ToString();
        }

        public string ParamString
        {
            get
            {
                return MakeParamString();
            }
        }
        public string ColorProperty
        {
            get
            {
                return colorProperty;
            }
            set
            {
                colorProperty = value;
                ParseColorProperty();
                OnStyleChanged();
            }
        }

        /// <summary>
        /// A null value, or a property name with no '.' or ',', is left for GetBrushes to resolve
        /// lazily. Type.GetType needs an assembly-qualified name unless the type lives in the
        /// calling assembly or mscorlib.
        /// </summary>
        private void ParseColorProperty()
        {
            if (colorProperty == null)
                return;
            if ((colorProperty.IndexOf('.') == -1) && (colorProperty.IndexOf(',') == -1))
                return;

            string className = colorProperty;
            Type objType = Type.GetType(className);
            if (objType == null)
            {
                throw new BOException("Класс " + className + " не найден.");
             }

            assignColorer(objType);
        }

        void assignColorer(Type objType)
        {
            // The type needs a public parameterless constructor; without one, GetConstructor
            // returns null and the Invoke call throws NullReferenceException. A successful
            // instance sets IsColorerClassExists, which makes GetBrushes use the colorer instead
            // of a property.
            colorer = objType.GetConstructor(new Type[0]).Invoke(new object[] { }) as IBOColorer;
            if (colorer == null)
            {
                throw new BOException($"Класс {objType.Name} не является IBOColorer.");
            }
            IsColorerClassExists = true;
        }
        #endregion

        #region methods

        /// <summary>
        /// Builds a legacy DataGrid column from the current settings. Width is read twice, so
        /// WidthPropertyRequested fires twice. Subscribing OnWidthChanged makes user resizing
        /// update this style's width field.
        /// </summary>
        public DataGridColumnStyle CreateDataGridColumnStyle()
        {
            DataGridColumnStyle style = new BODataGridColumn()
            {
                MappingName = Name,
                HeaderText = Caption,
                ReadOnly = ReadOnly
            };
            if (Width != -1)
                style.Width = Width;

             ((BODataGridColumn)style).IsCheckBox = IsCheckBox;

            style.WidthChanged += OnWidthChanged;
        
            return style;
        }
        
        #endregion


        /// <summary>
        /// Получение кистей для раскраски ячейки объекта
        /// </summary>
        /// <param name="obj"> object whose brushes are requested </param>
        /// <returns></returns>
        public BOBrushes GetBrushes(object obj)
        {
            // Returns null when neither a colour property nor a colorer is set. A colorer instance
            // takes priority over the property lookup.
            if ((ColorProperty == null) && (colorer == null))
                return null;
            if (IsColorerClassExists)
                return colorer.GetBrushes(obj, Name);
            else
            {
                if (brushesPropertyInfo == null)
                {
                    // The property must be declared with exactly the BOBrushes type, or the lookup
                    // returns null and BOException is thrown.
                    brushesPropertyInfo = obj.GetType().GetProperty(ColorProperty, typeof(BOBrushes));
                    if (brushesPropertyInfo == null)
                        throw new BOException("В  классе " + obj.GetType().Name + " отсутствует указанное в стиле свойство '" + ColorProperty + "' типа 'BOBrushes' для реализации цвета");
                }
                return brushesPropertyInfo.GetValue(obj, null) as BOBrushes;
            }
        }


        /// <summary>
        /// Value returns the fixed Progress, Property reads and converts the named row property on
        /// every call, Class asks the IBOProgressSource, and None gives 0.
        /// </summary>
        public long GetProgressMaxValue(object obj)
        {
            switch (ProgressSourceType)
            {
                case ProgressSourceType.Value:
                    return Progress.Value;
                case ProgressSourceType.Property:
                    return Convert.ToInt64(obj.GetType().GetProperty(ProgressSource).GetValue(obj, null));
                case ProgressSourceType.Class:
                    return progressSourceClass.GetMaxProgressValue(obj);
                default:
                    return 0;
            }
        }

        public long? Progress { get; private set; }
        public string DisplayMember { get; private set; }
        public ProgressSourceType ProgressSourceType { get; private set; }
        public string ProgressSource { get; private set; }

        private void ParseProgressSourceClass()
        {
            string className = ProgressSource;
            Type objType = Type.GetType(className);
            if (objType == null)
            {
                throw new BOException("Класс " + className + " не найден.");
            }
            progressSourceClass = objType.GetConstructor(new Type[0]).Invoke(new object[] { }) as IBOProgressSource;
            if (progressSourceClass == null)
            {
                throw new BOException("Класс " + ProgressSource + " не является IBOColorer.") ;
            }
        }

        /// <summary>
        /// BOPropertyDescriptor checks this flag to show a bool as TrueValue or FalseValue text,
        /// and to map that text back to a bool on write.
        /// </summary>
        public bool IsCustomBool
        {
            get
            {
                return CellStyle == CellStyle.CustomBool;
            }
        }

        public HorizontalAlignment HorizontalAligment
        {
            get
            {
                return HorizontalAlignment.Left;
            }
        }

        public Type ColorerType
        {
            get
            {
                return colorerType;
            }
            // Clearing sets colorProperty to null, and raises no
            // StyleChanged.
            set
            {
                // Each non-null assignment creates a fresh colorer instance through assignColorer.
                colorerType = value;
                if (value != null)
                {
                    assignColorer(ColorerType);
                }
                else
                {
                    colorer = null;
                    IsColorerClassExists = false;
                    colorProperty = null;
                }
            }
        }

        public ComboBoxStyle DropDownStyle
        {
            get;
            private set;
        }

        /// <summary>
        /// Получить значения словаря для ячейки типа "словарь". Должен возвращаться список с Text-Self-Value-ами
        /// </summary>
        /// <param name="objectType"> тип объекта, для которого нужно получить словарь значений </param>
        /// <returns> cловарь значений, объекты которого содержат поля с именами Text, Value и Self(self - сам объект)</returns>
        public IEnumerable GetDictionaryValues(Type objectType)
        {
            // The configured column source or delegate wins. Only when both are absent is the
            // property's declared return type created as an IDictionaryProperty. That instance is
            // cached without regard to objectType, so later calls reuse it whatever type they
            // pass.
            var values = GetDictionaryValues();
            if (values == null)
            {
                if (dictionary == null)
                {
                    // A missing property named Name makes GetProperty return null, and this line
                    // throws NullReferenceException.
                    Type dictionaryType = objectType.GetProperty(Name).GetGetMethod().ReturnType;
                    dictionary = dictionaryType.GetConstructor(new Type[0]).Invoke(new object[] { }) as IDictionaryProperty;
                    if (dictionary == null)
                        throw new BOException(
                            $"В классе {objectType.Name} отсутствует указанное в стиле свойство '" + Name +
                            "' типа 'IDictionaryProperty' для реализации словарного типа");
                }
                values = dictionary.GetDictionaryValues();
            }
            return values;
        }

        public IEnumerable GetDictionaryValues()
        {
            // A fixed source wins over the delegate. The delegate is called again on every call,
            // and null is returned when neither is set.
            if (DictionaryColumnSource != null)
                return DictionaryColumnSource;

            if (DictionaryColumnSourceDelegate == null)
                return null;

            return DictionaryColumnSourceDelegate();
        }


        public Func<object, string> StringSourceForProgress { set; get; }
    }
}
