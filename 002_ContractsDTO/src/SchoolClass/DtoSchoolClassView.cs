/*
 * Gathers the data of one school class: id, number and letter, groups, lessons, properties, two
 * student lists, a version and the education load. There is no constructor, so every reference is
 * null and every number zero until a caller fills the setters. No member derives one value from
 * another.
 */
namespace Contracts.DTO.SchoolClass
{
    using System;
    using System.Collections.Generic;

    using Contracts.DTO.StudersPad;

    [Serializable]
    public class DtoSchoolClassView
    {
        /// <summary>
        /// Held apart from the SchoolClassId carried by each nested lesson, and nothing keeps the
        /// two equal.
        /// </summary>
        private long schoolClassId;

        private int number;

        /// <summary>
        /// Free text, so it may be null, empty or longer than one character.
        /// </summary>
        private string letter;

        private DtoSchoolClassGroups groups;

        private IList<DtoSchoolClassLesson> lessons;

        private DtoSchoolClassProperties properties;

        private IList<DtoStudent> students;

        /// <summary>
        /// A second student list beside students. The two are set independently, so they can differ
        /// in length or order.
        /// </summary>
        private IList<DtoStudentBaseGridItem> studentsBaseGrid;

        /// <summary>
        /// A plain long with no logic here; this class never increments or compares it.
        /// </summary>
        private long version;

        /// <summary>
        /// Holds whatever reference is assigned and stays null when no load was supplied.
        /// </summary>
        private DtoSchoolClassEducationLoad education;

        public IList<DtoStudentBaseGridItem> StudentsBaseGrid
        {
            get
            {
                return this.studentsBaseGrid;
            }

            set
            {
                this.studentsBaseGrid = value;
            }
        }

        public long SchoolClassId
        {
            get
            {
                return this.schoolClassId;
            }

            set
            {
                this.schoolClassId = value;
            }
        }

        public int Number
        {
            get
            {
                return this.number;
            }

            set
            {
                this.number = value;
            }
        }

        public string Letter
        {
            get
            {
                return this.letter;
            }

            set
            {
                this.letter = value;
            }
        }

        public IList<DtoSchoolClassLesson> Lessons
        {
            get
            {
                return this.lessons;
            }

            set
            {
                this.lessons = value;
            }
        }

        public DtoSchoolClassGroups Groups
        {
            get
            {
                return this.groups;
            }

            set
            {
                this.groups = value;
            }
        }

        public DtoSchoolClassProperties Properties
        {
            get
            {
                return this.properties;
            }

            set
            {
                this.properties = value;
            }
        }

        public IList<DtoStudent> Students
        {
            get
            {
                return this.students;
            }

            set
            {
                this.students = value;
            }
        }

        public long Version
        {
            get
            {
                return this.version;
            }

            set
            {
                this.version = value;
            }
        }

        public DtoSchoolClassEducationLoad Education
        {
            get
            {
                return this.education;
            }

            set
            {
                this.education = value;
            }
        }
    }
}
