/*
 * Enum-keyed item for graduation documents that also carries three independent boolean flags named
 * for kinds of school completion.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Документ об окончании школы
    /// </summary>
    [Serializable]
    [RussianNames("Документ об окончании школы", "словарный тип - какой документ можно получить по окончании школы")]
    public class GraduateDocumentTypeEx : BaseDtoEnumDictionaryItem<GraduateDocumentType>
    {
        /// <summary>
        /// These fields back the properties with no extra logic. They start false, and any
        /// combination is allowed, including none or all three.
        /// </summary>
        private bool afterBasicSchool;
        private bool afterFullSchool;
        private bool afterCorrSchool;

        public bool AfterBasicSchool
        {
            get { return afterBasicSchool; }
            set { afterBasicSchool = value; }
        }

        public bool AfterFullSchool
        {
            get { return afterFullSchool; }
            set { afterFullSchool = value; }
        }

        public bool AfterCorrSchool
        {
            get { return afterCorrSchool; }
            set { afterCorrSchool = value; }
        }

        public GraduateDocumentTypeEx() { }
    }
}
