/*
 * A ComboBox that wraps a collection data source in its own item objects, so an optional empty
 * entry can be shown and text and values can be read from configurable property names. Assigning
 * an ICollection to DataSource builds one NullableComboboxItem per source object, and a dictionary
 * maps each wrapper back to its original. The base control stays bound to the wrapper's own
 * DisplayMember/ValueMember properties, while the public DisplayMember and ValueMember name
 * properties of the source objects and rewrite the wrappers when changed. SelectedItem translates
 * between wrappers and originals. IsNullable must be set before DataSource for the empty entry to
 * appear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

namespace VelneLin.NullableControls.Windows
{
    public class NullableComboBox : ComboBox
    {
        private const string itemDisplayMember = "DisplayMember";    

        private const string itemValueMember = "ValueMember";

        private System.ComponentModel.Container components = null;

        private bool isNullable = false;

        private Type objectsType = null;

        private string nullText = "не задано";

        NullableComboboxItem emptyItem;

        /// <summary>
        /// Keys are wrappers and values are the original objects, with null for the empty entry.
        /// Wrappers are compared by reference.
        /// </summary>
        readonly Dictionary<NullableComboboxItem, object> items = new Dictionary<NullableComboboxItem, object>();

        /// <summary>
        /// One shared off-screen Graphics is used only to measure text widths in GetWidth.
        /// </summary>
        static readonly Graphics graphics = Graphics.FromImage(new Bitmap(10, 10));

        /// <summary>
        /// At this point DisplayMember and ValueMember still return their defaults "DisplayMember"
        /// and "ValueMember", so the base control binds to the wrapper's own property names.
        /// </summary>
        public NullableComboBox()
        {
            InitializeComponent(); 
            base.DisplayMember = DisplayMember;
            base.ValueMember = ValueMember;
            new AutoCompletionController(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #region Заглушка на пустую строку
        private class NullableComboboxItem 
        {
            public NullableComboboxItem(string displayMember, object valueMember) 
            {
                DisplayMember = displayMember;
                ValueMember = valueMember;
            }

            public String DisplayMember { get; set; }

            public object ValueMember { get; set; }
        } 
        #endregion

        #region Events Handling
        /// <summary>
        /// TextChanged is raised again when the selected value is a string that differs from Text,
        /// or when nothing (or the empty entry) is selected while Text is not empty.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedValue != null)
            {
                if (SelectedValue.GetType().IsAssignableFrom(typeof(string))
                    && Text != (string)SelectedValue)
                {
                    this.OnTextChanged(EventArgs.Empty);
                    return;
                }
            }
            else if (string.IsNullOrEmpty(Text) == false)
            {
                this.OnTextChanged(EventArgs.Empty);
                return;
            }
        }

        #endregion

        #region Свойствы
        public String NullText
        {
            get { return nullText; }
            set
            {
                nullText = value;
                SetNullText();
            }
        }

        /// <summary>
        /// Only the existing empty wrapper is renamed, and only when the box is nullable.
        /// </summary>
        private void SetNullText()
        {
            if (isNullable && emptyItem != null)
                emptyItem.DisplayMember = NullText;
        }

        public bool IsNullable
        {
            get { return isNullable; }
            set
            { 
                isNullable = value;
                // Changing the flag does not rebuild the current list; the empty entry is added or
                // dropped at the next DataSource assignment.
                this.Text = IsNullable ? "" : NullText;
            }
        }

        public object DataSource
        {
            get { return base.DataSource; }
            set
            {
#region замена
                object _value;
                // Only an ICollection is wrapped; null and any other source go to the base control
                // unchanged.
                if ((value != null) && (value is System.Collections.ICollection))
                    _value = GetNullableDataSource((System.Collections.ICollection)value);
                else
                    _value = value;
#endregion
                { 
                    base.DataSource = _value; 
                    // This rebinds the base control to the wrapper's display property after the
                    // source changes.
                    base.DisplayMember = itemDisplayMember;
                    ReCalcDropDownWidth();
                }                
            }
        }

        /// <summary>
        /// objectsType is taken from the first item and its reflected properties are used for every
        /// item. A missing display property falls back to ToString(), and a missing value property
        /// gives a null value.
        /// </summary>
        private object GetNullableDataSource(System.Collections.ICollection value)
        {
            IList _DataSource = new ArrayList();
            items.Clear();
            objectsType = null;
                        
            if (isNullable)
            {
                emptyItem = new NullableComboboxItem(NullText, null);
                _DataSource.Add(emptyItem);
                items.Add(emptyItem, null);
            }

            foreach (var item in value)
            {
                if (objectsType == null)
                    objectsType = item.GetType();                

                PropertyInfo dm = objectsType.GetProperty(DisplayMember);
                String _dmValue;
                if (dm != null)
                    _dmValue = Convert.ToString(dm.GetValue(item, null));
                else
                    _dmValue = item.ToString();

                PropertyInfo vm = objectsType.GetProperty(ValueMember);
                object _vmValue = null;
                if (vm != null)
                    _vmValue = vm.GetValue(item, null);

                NullableComboboxItem _item = new NullableComboboxItem(_dmValue , _vmValue);
                _DataSource.Add(_item);
                items.Add(_item, item);
            }

            return _DataSource;
        }

        public String DisplayMember
        {
            get { return displayMember; }
            set 
            {
                // Setting the same name is a no-op. A new name rewrites every wrapper's text in
                // place and recomputes the drop-down width, but the base binding stays on the
                // wrapper property.
                if (displayMember != value)
                {
                    displayMember = value;
                    SetDisplayMember();
                    ReCalcDropDownWidth();
                }
            }
        }

        String displayMember = itemDisplayMember;

        public String ValueMember
        {
            get { return valueMember; }
            set
            {
                if (valueMember != value)
                {
                    valueMember = value; 
                    SetValueMember();                    
                }
            }
        }

        String valueMember = itemValueMember;

        #region устарело, но умрьет только в Net Framework 4.0
        [Obsolete("SelectedValue deprecated, use SelectedItem to control object")]
        public object SelectedValue
        {
            get { return base.SelectedValue; }
            set
            {
                // A null value goes through SelectedItem, which matches only the empty entry.
                // Without one, the selection is left unchanged.
                if (value == null)
                {
                    SelectedItem = null;
                    return;
                }

                base.SelectedValue = value;
            }
        } 
        #endregion

        protected override void OnDisplayMemberChanged(EventArgs e)
        {
            // The empty entry's text is refreshed before the base control raises its event.
            SetNullText();
            base.OnDisplayMemberChanged(e);
        }

        private void SetValueMember()
        {
            // The empty entry has a null original and is skipped. With no items, the loop never
            // touches objectsType.
            foreach (var item in items)
            {
                if (item.Value != null)
                {
                    PropertyInfo pi = objectsType.GetProperty(ValueMember);
                    if (pi != null)
                        item.Key.ValueMember = pi.GetValue(item.Value, null);
                }
            }
        }

        private void SetDisplayMember()
        {
            foreach (var item in items)
            {
                if (item.Value != null)
                {
                    PropertyInfo pi = objectsType.GetProperty(DisplayMember);
                    if (pi != null)
                        item.Key.DisplayMember = Convert.ToString(pi.GetValue(item.Value, null));
                }
                else
                    item.Key.DisplayMember = NullText;
            }
        }
        

        /// <summary>
        /// For example, if the longest text measures 120 px and the control is 100 px wide,
        /// DropDownWidth becomes 135. If the longest is 50 px, 65 is less than 100, so the control
        /// width 100 is used.
        /// </summary>
        private void ReCalcDropDownWidth()
        {
            if (AutoDropDownWidth && (DataSource != null) &&
                (DataSource is IList) && (((IList)DataSource).Count > 0))
            {                
                int max = 0;
                foreach (var i in items)
                {
                    String line = i.Key.DisplayMember; 
                    if (String.IsNullOrEmpty(line) == false)
                    {
                        int curr_len = GetWidth(line);
                        if (curr_len > max)
                            max = curr_len;
                    }
                }
                int width = max + 15;
                DropDownWidth = width > this.Width ? width : this.Width;
            }
        }

        private int GetWidth(string line)
        {
            // MeasureString returns a float width, which is floored to whole pixels.
            return (int)Math.Floor(graphics.MeasureString(line, this.Font).Width);
        }


        public bool AutoDropDownWidth
        {
            get { return autoDropDownWidth; }
            set
            {
                autoDropDownWidth = value;
                ReCalcDropDownWidth();
            }
        }

        bool autoDropDownWidth = true;
        #endregion

        public object SelectedItem
        {
            get {
                    if (base.SelectedItem == null)        
                        return null;

                    // The base selection must be one of the wrappers in the map. Selecting the
                    // empty entry returns null, the same as having no selection.
                    return this.items[(NullableComboboxItem)base.SelectedItem];
                }
            set 
            {                
                // Originals are compared with Equals and the first match wins. If nothing matches,
                // the current selection is kept.
                foreach (var item in this.items)
                {
                    if (((item.Value == null) && (value == null)) ||
                        ((item.Value != null) && (item.Value.Equals(value))))
                    {
                        base.SelectedItem = item.Key;
                        break;
                    }
                }
            }
        }

        public new String Text
        {
            get { return base.Text;  }
            set 
            {
                // In DropDown style with items loaded, null selects the empty entry through
                // SelectedValue. Any other text clears the selected index first, so the typed text
                // is not replaced by an item.
                if ((this.DropDownStyle == ComboBoxStyle.DropDown) && (items.Count > 0))
                {
                    if (value == null)
                    {
                        this.SelectedValue = null;
                        return;
                    }
                    else
                    {
                        this.SelectedIndex = -1; 
                        base.Text = value;
                        return;
                    }
                }
                base.Text = value;
            }
        }

        public bool ReadOnly 
        {
            get
            {
                // Read-only is shown by disabling the whole control, so Enabled and ReadOnly are
                // always opposites.
                return !this.Enabled;
            }
            set
            {
                this.Enabled = !value;
            }
        }
    }


}
