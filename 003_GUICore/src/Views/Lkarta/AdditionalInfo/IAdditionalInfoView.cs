/*
 * After-school form in three parallel blocks: basic, full and Corr. Each block can be shown or
 * hidden by its Show flag. Each has an activity choice with its list, and a nullable graduation
 * document choice whose list uses the Ex type. Only the full block adds a medal flag. Validation
 * comes through ICanBeValidated, and ReadOnly is set-only.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.AdditionalInfo
{
    public interface IAdditionalInfoView: ICanBeValidated
    {
        bool ReadOnly { set; }

        bool ShowAfterBasicSchool { set; }
        bool ShowAfterFullSchool { set; }
        bool ShowAfterCorrSchool { set; }

        AfterSchoolActivityType AfterBasicSchoolActivity { get; set; }
        IList<AfterSchoolActivityType> AfterBasicSchoolActivityList { set; }

        GraduateDocumentType? AfterBasicGraduatedDocument { get; set; }
        IList<GraduateDocumentTypeEx> AfterBasicGraguatedDocumentList { set; }


        AfterSchoolActivityType AfterFullSchoolActivity { get; set; }
        IList<AfterSchoolActivityType> AfterFullSchoolActivityList { set; }

        GraduateDocumentType? AfterFullGraduatedDocument { get; set; }
        IList<GraduateDocumentTypeEx> AfterFullGraguatedDocumentList { set; }
        bool AfterFullIsMedalHand { get; set; }


        AfterSchoolActivityType AfterCorrSchoolActivity { get; set; }
        IList<AfterSchoolActivityType> AfterCorrSchoolActivityList { set; }

        GraduateDocumentType? AfterCorrGraduatedDocument { get; set; }
        IList<GraduateDocumentTypeEx> AfterCorrGraguatedDocumentList { set; }
    }
}
