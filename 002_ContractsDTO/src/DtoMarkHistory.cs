/*
 * Holds one row of a subject's mark history tagged with a ClassType: the subject, values named ch1
 * to ch4, a year value, an exam value and a final value, all kept as strings. Every field is set
 * once by the sole constructor and exposed only through getters, so an instance cannot change
 * after it is built.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoMarkHistory
    {
        private ClassType classType;
        private string subject;
        private string ch1;
        private string ch2;
        private string ch3;
        private string ch4;
        private string year;
        private string exam;
        private string final;

        /// <summary>
        /// There is no parameterless constructor, so every instance must be given all nine values
        /// up front.
        /// </summary>
        public DtoMarkHistory(ClassType classType, string subject, string ch1, string ch2, string ch3, string ch4, string year, string exam, string final)
        {
            this.classType = classType;
            this.subject = subject;
            this.ch1 = ch1;
            this.ch2 = ch2;
            this.ch3 = ch3;
            this.ch4 = ch4;
            this.year = year;
            this.exam = exam;
            this.final = final;
        }

        public ClassType ClassType
        {
            get { return classType; }
        }

        public string Subject
        {
            get { return subject; }
        }

        public string Ch1
        {
            get { return ch1; }
        }

        public string Ch2
        {
            get { return ch2; }
        }

        public string Ch3
        {
            get { return ch3; }
        }

        public string Ch4
        {
            get { return ch4; }
        }

        public string Year
        {
            get { return year; }
        }

        public string Exam
        {
            get { return exam; }
        }

        public string Final
        {
            get { return final; }
        }
    }
}
