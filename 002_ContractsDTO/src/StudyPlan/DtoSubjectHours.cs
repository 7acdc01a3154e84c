/*
 * Holds the hours a study plan gives one subject group, split into federal, regional and Ou parts,
 * with caps, class type and lessons. Equality and hashing use only the group subject, the three
 * hour values and the class type, so id, caps and lessons do not affect them. GroupSubjectText
 * reads from the lookup passed to GroupSubjects, so that lookup must be set before the text is
 * read.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.StudyPlan
{
    [Serializable]
    public class DtoSubjectHours : DtoIdentified, IEquatable<DtoSubjectHours>
    {
        private GroupSubject? groupSubject;
        private double hoursFederal;
        private double hoursRegional;
        private double hoursOu;
        private double maxFederalHours;
        private double maxRegionalHours;
        /// <summary>
        /// A write-only lookup. Its only reader is GroupSubjectText, which uses it to turn the
        /// group subject into display text.
        /// </summary>
        private EnumDict<GroupSubject, GroupSubjectEx> groupSubjects;
        private ClassType? classType;
        private IList<DtoLessonInStudyPlan> lessons = new List<DtoLessonInStudyPlan>();

        /// <summary>
        /// Without an id the base gets -1.
        /// </summary>
        public DtoSubjectHours()
            : base(-1)
        {
        }

        public DtoSubjectHours(long id)
            : base(id)
        {
        }

        public DtoSubjectHours(long id, ClassType? classType, GroupSubject? groupSubject, double hoursFederal,
            double hoursRegional, double hoursOu)
            : base(id)
        {
            this.groupSubject = groupSubject;
            this.hoursFederal = hoursFederal;
            this.hoursRegional = hoursRegional;
            this.hoursOu = hoursOu;
            this.classType = classType;
        }

        public IList<DtoLessonInStudyPlan> Lessons
        {
            get { return lessons; }
            set { lessons = value; }
        }

        public ClassType? ClassType
        {
            get { return classType; }
            set { classType = value; }
        }

        public EnumDict<GroupSubject, GroupSubjectEx> GroupSubjects
        {
            set { groupSubjects = value; }
        }

        public string GroupSubjectText
        {
            get
            {
                // This check runs before the null-subject check, so an unset lookup throws even
                // when GroupSubject is null.
                if (groupSubjects == null)
                {
                    throw new ArgumentNullException("GroupSubjectText", "wrong use of DtoSubjectHours");
                }
                if (GroupSubject == null)
                    return string.Empty;
                // If the lookup gives "Math" and the hours are 3, 1 and 2, the result is "Math
                // /3/1/2". The doubles are formatted by string concatenation.
                return groupSubjects[GroupSubject.Value].Text + " /" + hoursFederal + "/" + hoursRegional + "/" +
                       hoursOu;
            }
        }

        public double HoursSum
        {
            // Reads through the properties. For example, 3 + 1 + 2 gives 6.
            get { return HoursFederal + HoursRegional + HoursOu; }
        }

        public double MaxFederalHours
        {
            get { return maxFederalHours; }
            set { maxFederalHours = value; }
        }

        public double MaxRegionalHours
        {
            get { return maxRegionalHours; }
            set { maxRegionalHours = value; }
        }

        public GroupSubject? GroupSubject
        {
            get { return groupSubject; }
            set { groupSubject = value; }
        }

        public double HoursFederal
        {
            get { return hoursFederal; }
            set { hoursFederal = value; }
        }

        public double HoursRegional
        {
            get { return hoursRegional; }
            set { hoursRegional = value; }
        }

        public double HoursOu
        {
            get { return hoursOu; }
            set { hoursOu = value; }
        }

        public static bool operator !=(DtoSubjectHours dtoSubjectHours1, DtoSubjectHours dtoSubjectHours2)
        {
            // The static object.Equals returns true when both are null and false when only one is.
            // Otherwise it calls the overridden Equals.
            return !Equals(dtoSubjectHours1, dtoSubjectHours2);
        }

        public static bool operator ==(DtoSubjectHours dtoSubjectHours1, DtoSubjectHours dtoSubjectHours2)
        {
            return Equals(dtoSubjectHours1, dtoSubjectHours2);
        }

        public bool Equals(DtoSubjectHours dtoSubjectHours)
        {
            if (dtoSubjectHours == null)
            {
                return false;
            }
            // Both nullables are boxed before comparing, so two null subjects count as equal.
            if (!Equals(groupSubject, dtoSubjectHours.groupSubject))
            {
                return false;
            }
            // The doubles are compared exactly, with no tolerance.
            if (hoursFederal != dtoSubjectHours.hoursFederal)
            {
                return false;
            }
            if (hoursRegional != dtoSubjectHours.hoursRegional)
            {
                return false;
            }
            if (hoursOu != dtoSubjectHours.hoursOu)
            {
                return false;
            }
            if (!Equals(classType, dtoSubjectHours.classType))
            {
                return false;
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // An object of another type casts to null, and the typed Equals returns false for it.
            return Equals(obj as DtoSubjectHours);
        }

        public override int GetHashCode()
        {
            // GetHashCode on a null nullable returns 0, so a missing subject still hashes. The
            // hash mixes the same five fields Equals compares, so equal objects get equal hashes.
            int result = groupSubject.GetHashCode();
            // Multiplying by 29 spreads the values. In the default unchecked context, overflow
            // wraps instead of throwing.
            result = result*29 + hoursFederal.GetHashCode();
            result = result*29 + hoursRegional.GetHashCode();
            result = result*29 + hoursOu.GetHashCode();
            result = result*29 + classType.GetHashCode();
            return result;
        }
    }
}
