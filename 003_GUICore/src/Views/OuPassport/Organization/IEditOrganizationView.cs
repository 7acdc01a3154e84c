/*
 * Validatable view for an organization record: a juridical form chosen from a pushed list, plus
 * name, organ, boss family, name and surname, and comment text.
 */
using System.Collections.Generic;
using GUI.Core.Documents;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.OuPassport.Organization
{
    public interface IEditOrganizationView : ICanBeValidated
    {      
        JuridicalFormType SelectedJuridicType { get; set; }
        IList<JuridicalFormType> JuridicTypeList { set; }
        string NameOrganization { get; set; }
        string Organ { get; set; }
        string BossFamily { get; set; }
        string BossName { get; set; }
        string BossSurName { get; set; }
        string Comment { get; set; }
    }
}
