/*
 * Describes one lesson in a school class: subject name, hours in three components, teacher, pupil
 * count, deep-study note, lesson type and pupil group assignments. Four constructors cover full
 * data with or without an id, an id alone, and nothing. None of them sets SchoolClassId or
 * SchoolClassName.
 */
namespace Contracts.DTO.SchoolClass
{
    using System;
    using System.Collections.Generic;

    using Contracts.DTO.Components;
    using Contracts.DTO.Dictionaries;

    [Serializable]
    public class DtoSchoolClassLesson : DtoIdentified
    {
        private string lessonName;

        /// <summary>
        /// Stored as double although every constructor takes int hours, so fractional hours arrive
        /// only through the setters. No property totals the three components.
        /// </summary>
        private double federalHours;

        private double regionHours;

        private double schoolHours;

        private Fio fio;

        private int totalStudent;

        private string deepStudy;

        /// <summary>
        /// Nullable here, while the data constructors require a value. Only the id-only and
        /// parameterless constructors leave it null.
        /// </summary>
        private LessonType? lessonType;

        private IList<DtoStudentInLesson> studentLesson;
        
        /// <summary>
        /// The id goes to the base constructor here, whereas the id-only constructor assigns the Id
        /// property instead.
        /// </summary>
        public DtoSchoolClassLesson(
            long id,
            string lessonName,
            int federalHours,
            int regionHours,
            int schoolHours,
            Fio fio,
            int totalStudent,
            string deepStudy,
            LessonType lessonType,
            IList<DtoStudentInLesson> studentLesson)
            : base(id)
        {
            this.lessonName = lessonName;
            this.federalHours = federalHours;
            this.regionHours = regionHours;
            this.schoolHours = schoolHours;
            this.fio = fio;
            this.totalStudent = totalStudent;
            this.deepStudy = deepStudy;
            this.lessonType = lessonType;
            this.studentLesson = studentLesson;
        }

        public DtoSchoolClassLesson(long id)
        {
            this.Id = id;
        }

        /// <summary>
        /// Chains to the full constructor with -1 as the id.
        /// </summary>
        public DtoSchoolClassLesson(
            string lessonName, 
            int federalHours, 
            int regionHours, 
            int schoolHours, 
            Fio fio, 
            int totalStudent, 
            string deepStudy, 
            LessonType lessonType,
            IList<DtoStudentInLesson> studentLesson)
            : this(-1, lessonName, federalHours, regionHours, schoolHours, fio, totalStudent, deepStudy, lessonType, studentLesson)
        {
        }

        /// <summary>
        /// Leaves every field at its default: null text, lists and Fio, zero hours and counts, and
        /// a null lesson type.
        /// </summary>
        public DtoSchoolClassLesson()
        {
        }

        public string LessonName
        {
            get
            {
                return this.lessonName;
            }

            set
            {
                this.lessonName = value;
            }
        }

        /// <summary>
        /// Количество часов из федерального компонента
        /// </summary>
        public double FederalHours
        {
            get
            {
                return this.federalHours;
            }

            set
            {
                this.federalHours = value;
            }
        }
        
        /// <summary>
        /// Количество часов из регионального компонента
        /// </summary>
        public double RegionHours
        {
            get
            {
                return this.regionHours;
            }

            set
            {
                this.regionHours = value;
            }
        }
        
        /// <summary>
        /// Количество часов из компонента ОУ
        /// </summary>
        public double SchoolHours
        {
            get
            {
                return this.schoolHours;
            }

            set
            {
                this.schoolHours = value;
            }
        }
        
        /// <summary>
        /// ФИО учителя
        /// </summary>
        public Fio Fio
        {
            get
            {
                return this.fio;
            }

            set
            {
                this.fio = value;
            }
        }

        /// <summary>
        /// Общее количество учащихся в классе
        /// </summary>
        public int TotalStudent
        {
            // Stored on its own, so nothing ties it to the number of entries in StudentLesson.
            get
            {
                return this.totalStudent;
            }

            set
            {
                this.totalStudent = value;
            }
        }

        /// <summary>
        /// Информация об углубленном изучении предмета
        /// </summary>
        public string DeepStudy
        {
            get
            {
                return this.deepStudy;
            }

            set
            {
                this.deepStudy = value;
            }
        }

        /// <summary>
        /// Тип предмета в классе
        /// </summary>
        public LessonType? LessonType
        {
            get
            {
                return this.lessonType;
            }

            set
            {
                this.lessonType = value;
            }
        }

        /// <summary>
        /// Информация о распределении учеников по группам
        /// </summary>
        public IList<DtoStudentInLesson> StudentLesson
        {
            get
            {
                // The same list reference the caller passed or set is returned, so later changes
                // the caller makes to that list show up here.
                return this.studentLesson;
            }

            set
            {
                this.studentLesson = value;
            }
        }

        /// <summary>
        /// Not assigned by any constructor, so these stay 0 and null until set.
        /// </summary>
        public long SchoolClassId { get; set; }

        public string SchoolClassName { get; set; }
    }
}
