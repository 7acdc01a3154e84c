/*
 * Adds a bool display format to FieldDisplayStyle, along with read-only flags that are true when
 * DateFormat or BoolFormat equals one enum member. BoolFormat starts as DefaultBool, the enum's
 * first member. CheckBox and Custom have no flag here.
 */
using System;

namespace VelneLin {
    public enum BoolCheckFormat { DefaultBool, TrueFalse, YesNo, CheckBox, Custom };

    public partial class FieldDisplayStyle {
        public FieldDisplayStyle() { }

        public BoolCheckFormat BoolFormat { get; set; }

        #region Дата время
        public bool IsDate { get { return DateFormat == DateTimeFormat.Date; } }

        public bool IsDateTime { get { return DateFormat == DateTimeFormat.DateTime; } }

        public bool IsTime { get { return DateFormat == DateTimeFormat.Time; } }

        public bool IsCustomDateTime { get { return DateFormat == DateTimeFormat.Custom; } }
        #endregion

        #region Bool
        public bool IsDefaultBool { get { return BoolFormat == BoolCheckFormat.DefaultBool; } }

        public bool IsTrueFalse { get { return BoolFormat == BoolCheckFormat.TrueFalse; } }

        public bool IsYesNo { get { return BoolFormat == BoolCheckFormat.YesNo; } }

        #endregion
    }
}
