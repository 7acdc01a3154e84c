using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.ClassMaster
{
    /// <summary>
    /// Структура класса, чтобы насыщать этот объект данными
    /// </summary>
    [Serializable]
    public class ClassMasterReportData : DtoReport
    {
        /// <summary>
        /// Класс - обязательно восьмой или девятый!
        /// Заполняется из таблицы КЛАССЫ
        /// </summary>
        public string Class { get; set; }

        /// <summary>
        /// Учебный период. На данный момент годовой
        /// Заполняется из таблицы CMD из поля context_key источника данных
        /// </summary>
        public string StudyPeriod { get; set; }

        /// <summary>
        /// Шапка таблицы с информацией об учениках. Каждая строчка - своя колонка в отчете.
        /// </summary>
        public TT Subjects { get; set; }

        /// <summary>
        /// Основная часть таблицы. Каждая строчка - строчка в таблице.
        /// </summary>
        public IList<ClassMasterStudentInfo> Table { get; set; }

        /// <summary>
        /// Итоговая строка (заполняется костыльно. Нужно походу проверять на NULL)
        /// </summary>
        public TT Total { get; set; }

        /// <summary>
        /// Тип отчета
        /// </summary>
        public override ReportType ReportType { get { return ReportType.ClassMaster; } set { } }

        /// <summary>
        /// Вспомогательная структура для описания предметов, которые изучают сами ученики
        /// </summary>
        [Serializable]
        public class TT
        {
            /// <summary>
            /// Информация по предметам, которые ученики сдают самостоятельно
            /// </summary>
            public IList<string> Info { get; set; }

            /// <summary>
            /// Compares the lists element by element, in order, using ordinal string equality. A
            /// null Info on either side throws.
            /// </summary>
            public bool Equals(TT obj)
            {
                if (ReferenceEquals(null, obj)) return false;
                if (ReferenceEquals(this, obj)) return true;
                if (obj.Info.Count != Info.Count) return false;
                for (var i = 0; i < Info.Count; i++)
                {
                    if (obj.Info[i] != Info[i]) return false;
                }
                return true;
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj)) return false;
                if (ReferenceEquals(this, obj)) return true;
                // Requires the exact type, so subclasses never compare equal.
                if (obj.GetType() != typeof(TT)) return false;
                return Equals((TT)obj);
            }

            /// <summary>
            /// Hashes the list reference, not its contents. Two objects that are Equal may
            /// therefore hash differently, so this type is not fit for use as a dictionary key.
            /// </summary>
            public override int GetHashCode()
            {
                return Info == null ? 0 : Info.GetHashCode();
            }
        }
    }
}
