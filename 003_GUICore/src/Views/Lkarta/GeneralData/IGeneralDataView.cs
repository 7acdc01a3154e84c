/*
 * Describes the general-data panel as its driver sees it: choice lists and display flags are
 * set-only and pushed in, edited values travel through get/set properties, and two events ask to
 * open the card and the marks view. Validation comes from ICanBeValidated.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.GeneralData
{
    public interface IGeneralDataView : ICanBeValidated
    {
        /// <summary>
        /// Set-only, so the caller supplies the options for ClassType and cannot read the list
        /// back.
        /// </summary>
        IList<ClassTypeEx> ClassTypes { set; }

        ClassType? ClassType { get; set; }

        CitizenshipType Citizenship { get; set; }

        IList<CitizenshipType> CitizenshipsList { set; }

        bool NewbieCard { set; }

        bool PersonalDataReadOnly { set; }

        bool ShowLKartaVisible { set; }

        bool ShowMarksVisible { set; }

        bool TravellStudent { get; set; }

        string IxmenexCode { get; set; }

        string LkNumber { get; set; }

        LanguageType NativeLanguage { get; set; }

        IList<LanguageType> NativeLanguagesList { set; }

        string FioFamily { get; set; }

        string FioName { get; set; }

        string FioSurname { get; set; }

        /// <summary>
        /// Nullable, so an unset sex and an unset birth date stay distinct from any chosen value.
        /// </summary>
        Sex? Sex { get; set; }

        string BirthPlace { get; set; }

        System.DateTime? BirthDate { get; set; }

        bool IsFreeFood { get; set; }

        /// <summary>
        /// Document fields are exposed as controls rather than values, so callers work with each
        /// IAdvancedTextBox directly.
        /// </summary>
        IAdvancedTextBox PassportAdvancedTextBox { get; }

        IAdvancedTextBox BirthCertificateAdvancedTextBox { get; }

        IAdvancedTextBox ResidencePermitAdvancedTextBox { get; }

        IAdvancedTextBox TempIdDocumentAdvancedTextBox { get; }

        IAdvancedTextBox OtherDocumentAdvancedTextBox { get; }

        IAdvancedTextBox MedicalInsuranceAdvancedTextBox { get; }
        event System.EventHandler OnShowLKarta;
        event System.EventHandler OnMarksView;
    }

}
