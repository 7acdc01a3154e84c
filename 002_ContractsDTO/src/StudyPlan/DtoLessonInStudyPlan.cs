/*
 * Describes one lesson line in a study plan: the subject, its hours entry, the teacher, the
 * student groups, the lesson type and several flags. Besides the raw data it builds display
 * strings from these members: the hours with their group text, the teacher's full name and a
 * comma-separated list of groups.
 */
using System.Collections.Generic;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using System.Text;
using System;

namespace Contracts.DTO.StudyPlan
{
    [Serializable]
    public class DtoLessonInStudyPlan : DtoIdentified
    {
        private DtoWorker teacher;
        /// <summary>
        /// Both lists start empty. The full constructor and the setters replace them with whatever
        /// reference is passed, and GroupsText enumerates groups directly.
        /// </summary>
        private IList<DtoStudentGroup> groups = new List<DtoStudentGroup>();
        private IList<DtoStudentGroup> createdGroups = new List<DtoStudentGroup>();

        /// <summary>
        /// Passes -1 to the base as the id when none is given.
        /// </summary>
        public DtoLessonInStudyPlan() : base(-1) { }

        public DtoLessonInStudyPlan(long id) : base(id) { }

        public DtoLessonInStudyPlan(
            long id, 
            DtoSubjectHours subjectHours, 
            DtoSubject subject, 
            DtoWorker teacher, 
            IList<DtoStudentGroup> groups, 
            LessonType lessonType, 
            bool advancedLearning, 
            AdvancedLearningType? profile,            
            bool tariff) : base(id)
        {
            SubjectHours = subjectHours;
            Subject = subject;
            this.teacher = teacher;
            this.groups = groups;
            LessonType = lessonType;
            AdvancedLearning = advancedLearning;
            Profile = profile;
            Tariff = tariff;
        }

        public IList<DtoSubjectHours> AvailableSubjectHours { get; set; }

        public IList<DtoStudentGroup> CreatedGroups 
        {
            get 
            { 
                return createdGroups; 
            }
            set 
            { 
                createdGroups = value;
            }
        }

        public bool Tariff { get; set; }

        public DtoSubjectHours SubjectHours { get; set; }

        public string HoursText 
        { 
            get 
            {
                // Needs SubjectHours to be set. For example, a sum of 3 and group text X yield "3
                // (X)".
                return string.Format("{0} ({1})", SubjectHours.HoursSum, SubjectHours.GroupSubjectText);
            } 
        }

        public DtoSubject Subject { get; set; }

        public DtoWorker Teacher
        {
            get
            {
                return teacher;
            }
            set
            {
                teacher = value;
            }
        }

        public string TeacherText
        {
            get 
            {
                // Gives an empty string instead of failing when no teacher is assigned.
                return teacher == null ? string.Empty : teacher.Fio.LongFio; 
            }
        }

        public IList<DtoStudentGroup> Groups
        {
            get
            {
                return groups;
            }
            set
            {
                groups = value;
            }
        }

        public virtual string GroupsText
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var group in groups)
                {
                    sb.AppendFormat("{0}, ", group.Text);
                }
                // Each group adds its text plus ", ", so the trailing separator is cut off. For
                // example, groups A and B give "A, B, ", which is trimmed to "A, B". With no
                // groups the builder stays empty, and "" is returned.
                if (sb.Length >= 2)
                    sb.Length -= 2;
                return sb.ToString();
            }
        }

        /// <summary>
        /// Nullable here, although the full constructor takes a non-nullable value.
        /// </summary>
        public LessonType? LessonType { get; set; }

        public bool AdvancedLearning { get; set; }

        public AdvancedLearningType? Profile { get; set; }
    }
}
