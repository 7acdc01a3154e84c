/*
 * View contract for contact details, opening and statute records with nullable dates, and several
 * dictionary selections. Each selection is paired with a write-only list that the presenter fills.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.OuPassport.AdditionalInfo
{
    public interface IAdditioanlInfoView
    {
        string Phone { get; set; }
        string Faks { get; set; }
        string Email { get; set; }
        string Webpage { get; set; }

        DateTime? OpenOuDate { get; set; }
        string OrganOpenOu { get; set; }
        string OrganUstavOu { get; set; }
        string NumberUstavOu { get; set; }
        DateTime? UstavOuDate { get; set; }
        DateTime? AttestationOuDate { get; set; }

        BossInstitutionType Vedomstvo { get; set; }
        IList<BossInstitutionType> VedomstvoList { set; }
        PropertyType PropertyType { get; set; }
        IList<PropertyType> PropertyTypeList { set; }
        JuridicalFormType JuridicalFormType { get; set; }
        IList<JuridicalFormType> JuridicalFormTypeList { set; }
        /// <summary>
        /// OuClass and OuSubClass are nullable and take their choices from separate Ex lists;
        /// OuClassChanged gives the presenter a point at which to update the subclass choices for
        /// the chosen class.
        /// </summary>
        OuClass? OuClass { get; set; }
        OuSubclass? OuSubClass { get; set; }
        IList<OuClassEx> OuClassList { set; }
        IList<OuSubclassEx> OuSubClassList { set; }

        event EventHandler OuClassChanged;
    }
}
