/*
 * Describes one grid column: the property it shows, its header text, whether it is read-only, its
 * CellStyle, and extra settings for dictionary (lookup) cells, progress cells, date formats and
 * boolean text. Every constructor chains to the four-argument one, which sets the defaults, and
 * then fills in only its own group of settings. Apart from DropDownStyle, which is fixed at
 * construction, all settings are auto-properties that can change later. ClassDisplayStyle wraps
 * each definition in a FieldDisplayStyle and uses PropertyName as the column name.
 */
using System.Collections;
using System.Windows.Forms;

namespace VelneLin
{
    public class FieldDefinition
    {
        /// <summary>
        /// Readonly, so it can change only in a constructor. It stays DropDownList except in the
        /// two overloads that take a ComboBoxStyle.
        /// </summary>
        private readonly ComboBoxStyle dropDownStyle = ComboBoxStyle.DropDownList;
        /// <summary>
        /// CellSourceDelegate takes an object and returns items. ColumnSourceDelegate takes
        /// nothing. No constructor accepts a CellSourceDelegate; it is set only through
        /// DictionaryCellSourceDelegate.
        /// </summary>
        public delegate IEnumerable CellSourceDelegate(object obj);
        public delegate IEnumerable ColumnSourceDelegate();

        //-----------------------------------------------------------------
        /// <summary>
        /// The constructor for text
        /// </summary>
        public FieldDefinition(string propertyName, string displayName, bool readOnly, CellStyle cellStyle)
        {
            // Width starts at -1, progress is off, dates use the Date format, and booleans show as
            // "True"/"False". Everything not set here keeps its default: MaxInputLength 0,
            // HeaderToolTip null, IsHaveColorManagment false.
            Width = -1;
            PropertyName = propertyName;
            DisplayName = displayName;
            ReadOnly = readOnly;
            CellStyle = cellStyle;
            ProgressSourceType = ProgressSourceType.None;
            DateTimeFormat = DateTimeFormat.Date;
            TrueValue = "True";
            FalseValue = "False";
        }

       

        /// <summary>
        /// The constructor for text
        /// </summary>
        public FieldDefinition(string propertyName, string displayName)
            : this(propertyName, displayName, true, CellStyle.Ordinal)
        {
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// The constructor for text
        /// </summary>
        public FieldDefinition(string propertyName, string displayName, bool readOnly)
            : this(propertyName, displayName, readOnly, CellStyle.Ordinal)
        {
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// The constructor for Dictionary
        /// </summary>
        public FieldDefinition(string propertyName, string displayName, bool readOnly, CellStyle cellStyle, ColumnSourceDelegate dictionaryColumnSourceDelegate, string dictionaryValueMember, string dictionaryDisplayMember)
            : this(propertyName, displayName, readOnly, cellStyle)
        {
            DictionaryColumnSourceDelegate = dictionaryColumnSourceDelegate;
            DictionaryValueMember = dictionaryValueMember;
            DictionaryDisplayMember = dictionaryDisplayMember;
            ProgressSourceType = ProgressSourceType.None;
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// The constructor for Dictionary
        /// </summary>
        public FieldDefinition(string propertyName, string displayName, bool readOnly, CellStyle cellStyle, IEnumerable dictionarySource, string dictionaryValueMember, string dictionaryDisplayMember)
            : this(propertyName, displayName, readOnly, cellStyle)
        {
            DictionarySource = dictionarySource;
            DictionaryValueMember = dictionaryValueMember;
            DictionaryDisplayMember = dictionaryDisplayMember;
            ProgressSourceType = ProgressSourceType.None;
        }

        /// <summary>
        /// The constructor for Progress
        /// </summary>
        public FieldDefinition(string propertyName, string displayName, bool readOnly, CellStyle cellStyle, ProgressCellStyle progressCellStyle, ProgressSourceType progressSourceType, string progressSourceName)
            : this(propertyName, displayName, readOnly, cellStyle)
        {
            ProgressCellStyle = progressCellStyle;
            ProgressSourceType = progressSourceType;
            ProgressSourceName = progressSourceName;
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// The constructor for Progress
        /// </summary>
        public FieldDefinition(string propertyName, string displayName, bool readOnly, CellStyle cellStyle, ProgressCellStyle progressCellStyle, long progressMaxValue)
            : this(propertyName, displayName, readOnly, cellStyle)
        {
            ProgressCellStyle = progressCellStyle;
            ProgressSourceType = ProgressSourceType.Value;
            ProgressMaxValue = progressMaxValue;
        }

        //-----------------------------------------------------------------
        /// <summary>
        ///  The constructor for DateTime
        /// </summary>
        public FieldDefinition(string propertyName, string displayName, bool readOnly, CellStyle cellStyle, DateTimeFormat dateTimeFormat)
            : this(propertyName, displayName, readOnly, cellStyle)
        {
            DateTimeFormat = dateTimeFormat;
            ProgressSourceType = ProgressSourceType.None;
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// The constructor for Dictionary
        /// </summary>
        public FieldDefinition(string propertyName, string displayName, bool readOnly, CellStyle cellStyle, ColumnSourceDelegate dictionaryColumnSourceDelegate, ComboBoxStyle dropDownStyle)
            : this(propertyName, displayName, readOnly, cellStyle)
        {
            DictionaryColumnSourceDelegate = dictionaryColumnSourceDelegate;
            this.dropDownStyle = dropDownStyle;
            ProgressSourceType = ProgressSourceType.None;
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// The constructor for Dictionary
        /// </summary>
        public FieldDefinition(string propertyName, string displayName, bool readOnly, CellStyle cellStyle, IEnumerable dictionarySource, ComboBoxStyle dropDownStyle)
            : this(propertyName, displayName, readOnly, cellStyle)
        {
            DictionarySource = dictionarySource;
            this.dropDownStyle = dropDownStyle;
            ProgressSourceType = ProgressSourceType.None;
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// The constructor for Dictionary
        /// </summary>
        public FieldDefinition(string propertyName, string displayName, bool readOnly, CellStyle cellStyle, ColumnSourceDelegate dictionaryColumnSourceDelegate)
            : this(propertyName, displayName, readOnly, cellStyle)
        {
            DictionaryColumnSourceDelegate = dictionaryColumnSourceDelegate;
            ProgressSourceType = ProgressSourceType.None;
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// The constructor for Dictionary
        /// </summary>
        public FieldDefinition(string propertyName, string displayName, bool readOnly, CellStyle cellStyle, IEnumerable dictionarySource)
            : this(propertyName, displayName, readOnly, cellStyle)
        {
            DictionarySource = dictionarySource;
            ProgressSourceType = ProgressSourceType.None;
        }

        //-----------------------------------------------------------------
        //-----------------------------------------------------------------
        public string TrueValue
        {
            get;
            set;
        }

        //-----------------------------------------------------------------
        public string FalseValue
        {
            get;
            set;
        }
        
        public string HeaderToolTip
        {
            get;
            set;
        }

        public int MaxInputLength
        {
            get;
            set;
        }

        /// <summary>
        /// ClassDisplayStyle takes this as the column name and dictionary key, so it must be unique
        /// within one style.
        /// </summary>
        public string PropertyName
        {
            get;
            set;
        }

        public ProgressCellStyle ProgressCellStyle
        {
            get;
            set;
        }

        public ProgressSourceType ProgressSourceType
        {
            get;
            set;
        }

        public string ProgressSourceName
        {
            get;
            set;
        }

        /// <summary>
        /// Set only by the constructor that takes a long maximum, or directly.
        /// </summary>
        public long ProgressMaxValue
        {
            get;
            set;
        }

        public string DisplayName
        {
            get;
            set;
        }

        //-----------------------------------------------------------------
        public int Width
        {
            get;
            set;
        }

        public bool IsHaveColorManagment
        {
            get;
            set;
        }

        public bool ReadOnly
        {
            get;
            set;
        }

        public CellStyle CellStyle
        {
            get;
            set;
        }


        /// <summary>
        /// Set by the dictionary constructors that take a ColumnSourceDelegate.
        /// </summary>
        public ColumnSourceDelegate DictionaryColumnSourceDelegate
        {
            get;
            set;
        }

        public CellSourceDelegate DictionaryCellSourceDelegate
        {
            get;
            set;
        }
        public DateTimeFormat DateTimeFormat
        {
            get;
            set;
        }
        public IEnumerable DictionarySource
        {
            get;
            set;
        }
        public string DictionaryValueMember
        {
            get;
            set;
        }

        public string DictionaryDisplayMember
        {
            get;
            set;
        }

        /// <summary>
        /// No constructor sets it; it stays null unless assigned.
        /// </summary>
        public System.Type ColorerType
        {
            get;
            set;
        }
        
        /// <summary>
        /// No constructor sets it; it stays null unless assigned.
        /// </summary>
        public System.Func<object, string> StringSourceForProgress
        {
            get; 
            set;
        }

        /// <summary>
        /// Read-only; the value is fixed by the constructor.
        /// </summary>
        public ComboBoxStyle DropDownStyle
        {
            get { return dropDownStyle; }
        }
        
    }

    //-----------------------------------------------------------------
}
