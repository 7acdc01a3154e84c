/*
 * Provides PropertyDescriptors that expose a student's absence counts as string-typed virtual
 * columns when binding DtoStudentWithMarks rows. The base descriptor reads and writes the single
 * cell Absences[key][absenceType]. The year subclass instead derives a read-only total by summing
 * the period cells that match the configured study period type.
 */
using System;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using System.ComponentModel;
using Contracts.Exceptions;

namespace GUI.Core.Views.Marks
{
    public class AbsencePropertyDescriptor : PropertyDescriptor
    {
        private readonly Type componentType = typeof(DtoStudentWithMarks);
        private readonly Type propertyType = typeof(String);
        private const Boolean isReadOnly = false;
        /// <summary>
        /// key selects the period row of Absences and absenceType selects the kind of absence
        /// within it.
        /// </summary>
        protected readonly StandardMarkType key;
        protected readonly AbsenceType absenceType;

        public AbsencePropertyDescriptor(StandardMarkType key, AbsenceType absenceType, String name, 
            params Attribute[] attrs)
            : base(name, attrs)
        {
            this.key = key;
            this.absenceType = absenceType;
        }

        /// <summary>
        /// Values can be neither reset nor serialized.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object  GetValue(object component)
        {
            DtoStudentWithMarks student = (DtoStudentWithMarks)component;
            return student.Absences[key][absenceType];
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            DtoStudentWithMarks student = (DtoStudentWithMarks)component;
            int tmp;
            // Text that does not parse as an integer, null included, leaves the stored count
            // unchanged. For example, "3" stores 3 and "abc" stores nothing.
            if (int.TryParse((string)value, out tmp))
                student.Absences[key][absenceType]=tmp;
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

    public class AbsenceYearPropertyDescriptor : AbsencePropertyDescriptor
    {
        private readonly StudyPeriodType studyPeriodType;

        /// <summary>
        /// The base key is fixed to Year, but the GetValue override never reads it.
        /// </summary>
        public AbsenceYearPropertyDescriptor(StudyPeriodType studyPeriodType, AbsenceType absenceType, String name,
            params Attribute[] attrs)
            : base(StandardMarkType.Year, absenceType, name, attrs)
        {
            this.studyPeriodType = studyPeriodType;
        }

        public override object GetValue(object component)
        {
            DtoStudentWithMarks student = (DtoStudentWithMarks)component;


            // The total sums the period cells for the configured type. For example, with Quarter
            // and quarterly counts of 2, 0, 3 and 1, the result is 6.
            switch (studyPeriodType)
            {
                case StudyPeriodType.Quarter:
                    return 
                        student.Absences[StandardMarkType.FirstQuarter][absenceType] +
                        student.Absences[StandardMarkType.SecondQuarter][absenceType] +
                        student.Absences[StandardMarkType.ThirdQuarter][absenceType] +
                        student.Absences[StandardMarkType.FourthQuarter][absenceType];
                case StudyPeriodType.Semestr:
                    return
                        student.Absences[StandardMarkType.FirstSemestr][absenceType] +
                        student.Absences[StandardMarkType.SecondSemestr][absenceType];
                case StudyPeriodType.Trimestr:
                    return
                        student.Absences[StandardMarkType.FirstTrimestr][absenceType] +
                        student.Absences[StandardMarkType.SecondTrimestr][absenceType] +
                        student.Absences[StandardMarkType.ThirdTrimestr][absenceType];
                default:
                    // Any study period type other than the three handled ones throws.
                    throw new IxmenexException("неизвестный StudyPeriodType : '" + studyPeriodType + "'");
            }


        }

        /// <summary>
        /// The year figure is a derived sum with no single stored cell behind it, so it is reported
        /// as not editable.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }


    }
}
