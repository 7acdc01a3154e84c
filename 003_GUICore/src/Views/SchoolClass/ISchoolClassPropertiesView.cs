/*
 * Editable, validatable document view for a school class's properties. Each setting, such as
 * correction type, class master, SmenaType, language, education form and study period, pairs a
 * read-write value with a write-only list of choices that the presenter fills.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.SchoolClass
{
    public interface ISchoolClassPropertiesView : IEditableDocumentView, ICanBeValidated
    {
        bool IsCorrectionClass { get; set; }
        /// <summary>
        /// Nullable and separate from IsCorrectionClass, so the two can disagree unless the
        /// presenter keeps them in step.
        /// </summary>
        CorrectionClassType? CorrectionClassType { get; set; }
        IList<CorrectionClassTypeEx> CorrectionClassTypeList { set; }

        bool IsCompensatoryClass { get; set; }

        ClassMasterWrapper ClassMaster { get; set; }
        IList<ClassMasterWrapper> ClassMasterList { set; }

        SmenaType SmenaType { get; set; }
        IList<SmenaTypeEx> SmenaTypeList { set; }

        LanguageType Language { get; set; }
        IList<LanguageType> LanguageList { set; }

        EducationFormType EducationFormType { get; set; }
        IList<EducationFormTypeEx> EducationFormTypeList { set; }

        StudyPeriodType StudyPeriodType { get; set; }
        IList<StudyPeriodTypeEx> StudyPeriodTypeList { set; }

        DialogResult ShowMessageBox(string text, string caption);
    }
}
