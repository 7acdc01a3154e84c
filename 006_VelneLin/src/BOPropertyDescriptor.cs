using System;
using System.ComponentModel;

namespace VelneLin {
    /// <summary>
    /// Represents a dynamically-created PropertyDescriptor that corresponds to
    /// a BusinessObject's property. Most of the work is delegated to a proxied 
    ///  normal PropertyDescriptor. The exception to this is the case where the 
    /// dotted property notation is used (like myBO.AnotherBO.TheProperty) - 
    /// in that case the call is delegated further recursively (the 
    /// proxedPropertyDescriptor is a BOPropertyDescriptor).
    /// </summary>
    public class BOPropertyDescriptor : PropertyDescriptor {
        private string displayName;
        private object oldValue;
        private bool recursed;//Флаг.Этот дескриптор обрабатывает свойства или....
        public string propertyName;//Имя свойства для простых дескрипторов свойст объекта
        //В том случае, когда дескриптор обслуживает свойства, эти поля ссылаются
        //на собственный дескриптор и дсекриптор обслуживаемого объекта
        private PropertyDescriptor proxedPropertyDescriptor;
        private PropertyDescriptor thisPropertyDescriptor;
        private readonly FieldDisplayStyle style;

        /// <summary>
        /// A dotted path reports the display name of its last segment, taken from the nested
        /// descriptor.
        /// </summary>
        public override string DisplayName {
            get {
                if (!recursed) {
                    return displayName;
                }
                return proxedPropertyDescriptor.DisplayName;
            }
        }

        /// <summary>
        /// Constructs a BOPropertyDescriptor given the dotted name of the property (
        /// like myBO.AnotherBO.TheProperty), and the PropertyDescriptors for the BO 
        /// in question.
        /// </summary>
        /// <param name="dottedName">The dotted name of the property, like myBO.AnotherBO.TheProperty</param>
        /// <param name="propertyDescriptors">PropertyDescriptors for the BO in question</param>
        public BOPropertyDescriptor(string dottedName, PropertyDescriptorCollection propertyDescriptors, FieldDisplayStyle style)
            : base(GetPrefix(dottedName), new Attribute[0]) {
            //Cохраняеи входные данные
            this.propertyName = GetPrefix(dottedName);
            // Name returns the whole dotted path, while the base descriptor is registered under
            // the first segment only. For example, "A.B.C" gives base name "A" and Name "A.B.C".
            this.fullName = dottedName;
            this.style = style;
            //Сохраняем свойства дескриптора
            this.thisPropertyDescriptor = propertyDescriptors.Find(this.propertyName, true);
            //Если конструиуруемый дескриптор обслуживає свойства объекта, то создаем
            //новый объект данного класса.
            this.recursed = !this.propertyName.Equals(dottedName);
            // The first segment must name a property of the component, matched without regard to
            // case. Find returns null otherwise, and the lines below then throw
            // NullReferenceException.
            if (!this.recursed) {
                foreach (var attr in thisPropertyDescriptor.Attributes)
                    if (attr is BODisplayedPropertyAttribute)
                        this.displayName = ((BODisplayedPropertyAttribute)attr).DisplayName;
                // Without a BODisplayedPropertyAttribute, the field name is shown as it is.
                if (this.displayName == null)
                    this.displayName = dottedName;
                if (thisPropertyDescriptor.PropertyType == typeof(bool))
                    IsCheckBox = true;
                this.proxedPropertyDescriptor = this.thisPropertyDescriptor;
            } else {
                String fName = GetPostfix(dottedName);
                PropertyDescriptorCollection properties = this.thisPropertyDescriptor.GetChildProperties();
                // For "A.B.C", this builds a descriptor for "B.C" over the child properties of A,
                // which in turn nests one for "C".
                this.proxedPropertyDescriptor = new BOPropertyDescriptor(fName, properties, this.style);
            }
            // Only a leaf descriptor can report IsCheckBox, even when a dotted path ends in a
            // bool.
            if (this.recursed)
                IsCheckBox = false;
        }


        public override bool CanResetValue(object component) {
            // oldValue is stored only by a leaf SetValue. On a dotted path the outer descriptor
            // never stores it, so reset stays unavailable there.
            return oldValue != null;
        }

        public override object GetValue(object component) {
            // A null component yields "" rather than null. This also covers a dotted path whose
            // intermediate object is null, because the recursion passes that null down.
            if (component == null) {
                return "";
            }
            try {
                Object t = thisPropertyDescriptor.GetValue(component);
                if (this.recursed) {//Если это дескриптор, корректирующий значения свойств
                    //объекта данного класса, возвращаем рекурсивным вызовом адаптированное значение
                    return proxedPropertyDescriptor.GetValue(t);
                }
                Object retValue = t;

                // PropertyType is the leaf type. Dates are formatted with the current culture, so
                // the text differs between machines.
                if (PropertyType == typeof(DateTime?) || PropertyType == typeof(DateTime))//Для всех полей DateTime выводим дату
                {
                    if (t == null)
                        return String.Empty;

                    DateTime dt;
                    // A boxed DateTime? with a value is boxed as a plain DateTime, so this test
                    // also matches DateTime values.
                    if ((t is DateTime?))
                        if (((DateTime?)t).HasValue)
                            dt = ((DateTime?)t).Value;
                        else
                            return String.Empty;
                    else
                        dt = (DateTime)t;

                    // A DateFormat outside these three cases returns the raw DateTime unformatted.
                    switch (this.style.DateFormat) {
                        case DateTimeFormat.Date: retValue = dt.ToShortDateString(); break;
                        case DateTimeFormat.DateTime: retValue = dt.ToString(); break;
                        case DateTimeFormat.Time: retValue = dt.ToShortTimeString(); break;
                    }
                } else if (PropertyType == typeof(bool)) {
                    // Custom bool texts apply only when the style is not a checkbox. A checkbox
                    // needs the raw bool.
                    if (style.IsCustomBool) {
                        if (style.IsCheckBox)
                            retValue = t;
                        else
                            retValue = (bool)t ? style.TrueValue : style.FalseValue;
                    } else
                        retValue = t;
                }

                return retValue;
            }
            catch (Exception ex) {
                // Reflection-based getters wrap their errors, for example in
                // TargetInvocationException. Rethrowing the inner exception surfaces the real
                // error, but restarts its stack trace here.
                if (ex.InnerException != null) {
                    throw ex.InnerException;
                }
                throw;
            }
        }

        public override void ResetValue(object component) {
            SetValue(component, oldValue);
        }

        public override void SetValue(object component, object value) {
            // A dotted path writes into the intermediate object. The ReadOnly flag checked is the
            // leaf's, not this descriptor's.
            if (recursed) {
                proxedPropertyDescriptor.SetValue(thisPropertyDescriptor.GetValue(component), value);
            }
            else {
                // A read-only write returns before OnValueChanged, so listeners see no change.
                if (ReadOnly)
                    return;

                object Value = value;

                if (PropertyType == typeof(bool))
                {
                    if (style.IsCustomBool)
                    {
                        // Text is matched without regard to case. Text that matches neither value
                        // is passed to the setter unchanged, as a string.
                        if (style.IsCheckBox)
                            Value = value;
                        else if (value.ToString().ToUpper() == style.TrueValue.ToString().ToUpper())
                            Value = true;
                        else if (value.ToString().ToUpper() == style.FalseValue.ToString().ToUpper())
                            Value = false;
                    }
                    else
                        if (value.ToString().ToUpper() == "ДА")
                            Value = true;
                        else if (value.ToString().ToUpper() == "НЕТ")
                            Value = false;
                }

                // The previous value is captured just before the write, so ResetValue undoes only
                // the most recent SetValue.
                oldValue = thisPropertyDescriptor.GetValue(component);
                thisPropertyDescriptor.SetValue(component, Value);
            }
            OnValueChanged(component, new EventArgs());
        }

        protected override void OnValueChanged(object component, EventArgs e) {
            base.OnValueChanged(component, e);
        }

        public override bool ShouldSerializeValue(object component) {
            // Always false, so designers and serializers never persist these values.
            return false;
        }

        public override Type ComponentType {
            get { return proxedPropertyDescriptor.ComponentType; }
        }

        public bool ReadOnly { get; set; }

        public bool IsCheckBox { get; private set; }

        /// <summary>
        /// Always false, so a grid always allows editing. Writes are blocked only through the
        /// separate ReadOnly property, which SetValue checks.
        /// </summary>
        public override bool IsReadOnly {
            get { return false; }
        }

        private string fullName;

        public override string Name {
            get { return fullName; }
        }

        public override Type PropertyType {
            get { return proxedPropertyDescriptor.PropertyType; }
        }

        private static string GetPrefix(string name) {
            int loc = name.IndexOf('.');
            // A dot at index 0 is not treated as a separator, so ".A" stays whole. For "A.B.C"
            // this returns "A".
            if (loc > 0) {
                return name.Substring(0, loc);
            }
            return name;
        }

        private string GetPostfix(string name) {
            int loc = name.IndexOf('.');
            // For "A.B.C" this returns "B.C". GetPostfix is called only when the name differs from
            // its prefix, so a dot is present.
            if (loc > 0) {
                return name.Substring(loc + 1);
            }
            throw new Exception("No postfix in string " + name);
        }
    }

}
