/*
 * Serializable row for one lesson in a student's record, holding subject, total hours, teacher,
 * lesson type, seven further strings (Ch1 to Ch4, Year, Exam, Final) and a read-only id. It has a
 * single constructor that takes every value and no equality override, so instances compare by
 * reference.
 */
using System;
using Contracts.DTO.Dictionaries;


namespace Contracts.DTO
{
    [Serializable]
    public class DtoStudentLesson
    {
        private string subject;
        /// <summary>
        /// A double, so fractional hours are kept exactly as passed.
        /// </summary>
        private double totalHours;
        private string teacher;
        private LessonType lessonType;
        private string ch1;
        private string ch2;
        private string ch3;
        private string ch4;
        private string year;
        private string exam;
        private string final;
        /// <summary>
        /// Readonly and exposed only through a getter, so the id fixed at construction never
        /// changes, unlike every other field.
        /// </summary>
        private readonly long id;

        /// <summary>
        /// No parameterless constructor exists, so callers must supply all twelve values; strings
        /// are stored as given, including null.
        /// </summary>
        public DtoStudentLesson(long id, string subject, double totalHours, string teacher, LessonType lessonType, string ch1, string ch2, string ch3, string ch4, string year, string exam, string final)
        {
            this.id = id;
            this.subject = subject;
            this.totalHours = totalHours;
            this.teacher = teacher;
            this.lessonType = lessonType;
            this.ch1 = ch1;
            this.ch2 = ch2;
            this.ch3 = ch3;
            this.ch4 = ch4;
            this.year = year;
            this.exam = exam;
            this.final = final;
        }

        public long Id
        {
            get { return id; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public double TotalHours
        {
            get { return totalHours; }
            set { totalHours = value; }
        }

        public string Teacher
        {
            get { return teacher; }
            set { teacher = value; }
        }

        public LessonType LessonType
        {
            get { return lessonType; }
            set { lessonType = value; }
        }

        /// <summary>
        /// Ch1 to Ch4, Year, Exam and Final are plain strings with no format check; any text the
        /// caller stores is returned unchanged.
        /// </summary>
        public string Ch1
        {
            get { return ch1; }
            set { ch1 = value; }
        }

        public string Ch2
        {
            get { return ch2; }
            set { ch2 = value; }
        }

        public string Ch3
        {
            get { return ch3; }
            set { ch3 = value; }
        }

        public string Ch4
        {
            get { return ch4; }
            set { ch4 = value; }
        }

        public string Year
        {
            get { return year; }
            set { year = value; }
        }

        public string Exam
        {
            get { return exam; }
            set { exam = value; }
        }

        public string Final
        {
            get { return final; }
            set { final = value; }
        }
    }
}
