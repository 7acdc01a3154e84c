using System;
using System.Collections.Generic;

namespace Contracts.DTO.Reports.ClassMaster
{
    /// <summary>
    /// One row of the class master's table: the pupil and their subject grades.
    /// </summary>
    [Serializable]
    public class ClassMasterStudentInfo
    {
        /// <summary>
        /// Порядковый номер ученика в списке. Строкой, чтоб лидирующие нули выводило
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// ФИО
        /// </summary>
        public string Fio { get; set; }

        /// <summary>
        /// Информация по предмету
        /// </summary>
        public TT Info { get; set; }

        /// <summary>
        /// Вспомогательная структура для описания предметов, которые изучают сами ученики
        /// </summary>
        [Serializable]
        public class TT
        {
            /// <summary>
            /// Информация по предметам, которые ученики сдают самостоятельно
            /// </summary>
            /// <remarks>Key - название предмета, Value - итоговая оценка</remarks>
            public IList<KeyValuePair<string, string>> Info { get; set; }

            /// <summary>
            /// Compares the pairs in order, by both subject key and grade value. Order matters, so
            /// the same grades listed in a different order are not equal.
            /// </summary>
            public bool Equals(TT obj)
            {
                if (ReferenceEquals(null, obj)) return false;
                if (ReferenceEquals(this, obj)) return true;
                if (obj.Info.Count != Info.Count) return false;
                for (var i = 0; i < Info.Count; i++)
                {
                    if (obj.Info[i].Key != Info[i].Key || obj.Info[i].Value != Info[i].Value) return false;
                }
                return true;
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj)) return false;
                if (ReferenceEquals(this, obj)) return true;
                if (obj.GetType() != typeof (TT)) return false;
                return Equals((TT) obj);
            }

            /// <summary>
            /// Hashes the list reference, so instances with equal content can give different
            /// hashes.
            /// </summary>
            public override int GetHashCode()
            {
                return Info == null ? 0 : Info.GetHashCode();
            }
        }
    }
}
