using System;
using System.Collections.Generic;

namespace Contracts.DTO.StudersPad
{
    /// <summary>
    /// Класс-список обучающихся с их типами
    /// </summary>
    [Serializable]
    public class StudentList
    {
        private IList<DtoStudentBaseGridItem> itemList;
        private StudentType studentType;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="itemList"> Список учащихся </param>
        /// <param name="studentType"> Тип учащегося </param>
        public StudentList(IList<DtoStudentBaseGridItem> itemList, StudentType studentType)
        {
            // The caller's list is kept by reference, not copied, so later changes to it show
            // through ItemList. A null list is accepted.
            this.itemList = itemList;
            this.studentType = studentType;
        }

        /// <summary>
        /// Список учащихся
        /// </summary>
        public IList<DtoStudentBaseGridItem> ItemList
        {
            get { return itemList; }
            // The setter replaces the reference, and nothing is checked.
            set { itemList = value; }
        }

        /// <summary>
        /// Тип учащегося
        /// </summary>
        public StudentType StudentType
        {
            get { return studentType; }
            set { studentType = value; }
        }
    }
}
