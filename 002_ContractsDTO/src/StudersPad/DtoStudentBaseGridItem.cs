using System;
using Contracts.DTO.Components;

namespace Contracts.DTO.StudersPad
{
    /// <summary>
    /// Класс для вывода в базу данных учащихся
    /// </summary>
    [Serializable]
    public class DtoStudentBaseGridItem : DtoIdentified
    {
        /// <summary>
        /// Cached text form of BirthDate, fixed in the constructor.
        /// </summary>
        private string shortDate;
        
        /// <summary>
        /// Конструктор для запуска из SQL запроса
        /// </summary>
        /// <param name="studentId"> Id ученика </param>
        /// <param name="ixmenexCode"> Код ученика </param>
        /// <param name="fio"> ФИО ученика </param>
        /// <param name="classOrYear"> Класс в текущем году / Год выпуска </param>
        /// <param name="isGrey"> Ученик выбыл? </param>
        /// <param name="birthDate"> Дата рождения </param>
        /// <param name="isYellow"> Ученик поступил ранее или равно текущей дате? </param>
        public DtoStudentBaseGridItem(long studentId, string ixmenexCode, Fio fio, string classOrYear, bool isGrey, DateTime? birthDate, bool isYellow) : base (studentId)
        {
            // The id is passed to the DtoIdentified base; the remaining values are stored as
            // given.
            IxmenexCode = ixmenexCode;
            Fio = fio;
            ClassOrYear = classOrYear;
            IsGrey = isGrey;
            IsYellow = isYellow;
            BirthDate = birthDate;
            // Formatted once, using the culture current at construction. Setting BirthDate later
            // does not refresh ShortDate, and a null birth date gives an empty string.
            shortDate = birthDate.HasValue ? birthDate.Value.ToShortDateString() : string.Empty;
        }

        /// <summary>
        /// Код ученика
        /// </summary>
        public string IxmenexCode { get; set; }

        /// <summary>
        /// ФИО ученика
        /// </summary>
        public Fio Fio { get; set; }

        /// <summary>
        /// Класс, выпуск или иное
        /// </summary>
        public string ClassOrYear { get; set; }

        /// <summary>
        /// Ученик закончил школу или выбыл?
        /// </summary>
        public bool IsGrey { get; set; }

        /// <summary>
        /// Ученик поступил ранее или равно текущей дате?
        /// </summary>
        public bool IsYellow { get; set; }

        /// <summary>
        /// Дата рождения
        /// </summary>
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Получение короткой версии даты
        /// </summary>
        public string ShortDate
        {
            get
            {
                // Returns the cached text, not a fresh format of BirthDate; the two can differ
                // after BirthDate is reassigned.
                return shortDate;
            }
        }
    }
}
