/*
 * Family tab contract in two parts. IFamilyView holds the on-screen state: advanced text boxes for
 * mother, father and trustee, and two child counts. It also has two family feature picks and an
 * income pick, each from its list, police and orphan flags, and the orphan place with a document
 * name, number and optional date. IInternalFamilyInfo keeps the matching DtoParent objects, turns
 * a DtoParent into a string through GetParentString, and takes an education dictionary.
 */
using System;
using System.Collections.Generic;
using GUI.Core.Controls;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudentCard;

namespace GUI.Core.Views.Lkarta.Family
{
    public interface IFamilyView
    {
        bool PersonalDataReadOnly { set; }

        IAdvancedTextBox Mother { get; }
        IAdvancedTextBox Father { get; }
        IAdvancedTextBox Trustee { get; }

        int TotalChildren { get; set; }

        int UnderAgeChildren { get; set; }

        FamilyFeatureType FamilyFeature { get; set; }

        FamilyFeatureType FamilyFeature2 { get; set; }

        IList<FamilyFeatureType> FamilyFeatureList { set; }

        FamilyIncomeType FamilyIncome { get; set; }

        IList<FamilyIncomeType> FamilyIncomeList { set; }

        bool PoliceControl { get; set; }

        bool IsOrphan { get; set; }

        OrphanHomeType OrphanPlace { get; set; }

        IList<OrphanHomeType> OrphanPlaceList { set; }

        string OrphanHomeDocumentName { get; set; }

        string OrphanHomeDocumentNumber { get; set; }

        DateTime? OrphanHomeDocumentDate { get; set; }
    }

    public interface IInternalFamilyInfo
    {
        DtoParent Father { get; set; }

        DtoParent Mother { get; set; }

        DtoParent Trustee { get; set; }

        string GetParentString(DtoParent parent);

        EnumDict<EducationType, EducationTypeEx> EducationDict { set; }
    }
}
