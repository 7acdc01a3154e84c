using System;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.SchoolClass
{
    /// <summary>
    /// DTO для отображения выбора "предельной нагрузки" ученика
    /// </summary>
    [Serializable]
    public class DtoStudentEducationLoad
    {
        private string ixmenexCode;
        private long studentId;
        private string fio;
        private double hoursWithoutCircles;
        private double lessonHours;
        private double indHours;
        private double otherHours;
        private double circleHours;
        private DtoSchoolClassEducationLoad load;

        /// <summary>
        /// Конструктор
        /// </summary>
        public DtoStudentEducationLoad(long studentId, string ixmenexCode, string fio, int hoursWithoutCircles, int lessonHours, int indHours, int otherHours, int circleHours, DtoSchoolClassEducationLoad load)
        {
            this.studentId = studentId;
            this.ixmenexCode = ixmenexCode;
            this.fio = fio;
            // The values are stored independently. Nothing here enforces that HoursWithoutCircles
            // equals the sum of the other parts, or keeps them in step later.
            this.hoursWithoutCircles = hoursWithoutCircles;
            this.lessonHours = lessonHours;
            this.indHours = indHours;
            this.otherHours = otherHours;
            this.circleHours = circleHours;
            // The load object is kept by reference and may be null.
            this.load = load;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public DtoStudentEducationLoad()
        { }

        /// <summary>
        /// Идентификатор ученика
        /// </summary>
        public long StudentId
        {
            get { return studentId; }
            set { studentId = value; }
        }

        /// <summary>
        /// Код ученика
        /// </summary>
        public string IxmenexCode
        {
            get { return ixmenexCode; }
            set { ixmenexCode = value; }
        }
        
        /// <summary>
        /// ФИО ученика
        /// </summary>
        public string Fio
        {
            get { return fio; }
            set { fio = value; }
        }
        
        /// <summary>
        /// Количество часов без учета часов кружка для ученика
        /// </summary>
        public double HoursWithoutCircles
        {
            get { return hoursWithoutCircles; }
            set { hoursWithoutCircles = value; }
        }

        /// <summary>
        /// Количество часов отведенное на общую программу
        /// </summary>
        public double LessonHours
        {
            get { return lessonHours; }
            set { lessonHours = value; }
        }

        /// <summary>
        /// Количество часов отведенное на индивидуальные занятия
        /// </summary>
        public double IndHours
        {
            get { return indHours; }
            set { indHours = value; }
        }

        /// <summary>
        /// Количество часов отведенное на прочее
        /// </summary>
        public double OtherHours
        {
            get { return otherHours; }
            set { otherHours = value; }
        }

        /// <summary>
        /// Количество часов отведенное на занятия в кружках
        /// </summary>
        public double CircleHours
        {
            get { return circleHours; }
            set { circleHours = value; }
        }

        /// <summary>
        /// Всего
        /// </summary>
        public DtoSchoolClassEducationLoad Load
        {
            get
            {
                return load;
            }
            set
            {
                load = value;
            }
        }
    }
}
