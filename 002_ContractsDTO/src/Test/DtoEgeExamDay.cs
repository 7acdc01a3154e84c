namespace Contracts.DTO.Test {
    using System;

    /// <summary>
    /// Links an exam day code to an exam subject code.
    /// </summary>
    [Serializable]
    public class DtoEgeExamDay {
        /// <summary>
        /// Код
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Код предмета ЕГЭ
        /// </summary>
        public Int32 EgeSubjectCode { get; set; }
    }
}
