/*
 * Address editor built on Kladr lists. Region, district, settlement and street each have a
 * selected string and a set-only list, and settlement and street also have a type string.
 * Selection events exist for region, district and settlement, but not for street. Post index,
 * house, building, flat and additional info are plain strings.
 */
namespace GUI.Core.Views.Lkarta.Address
{
    using System;
    using System.Collections.Generic;

    using Contracts.DTO.Dictionaries.Kladr;

    using GUI.Core.Documents;

    public interface IEditAddressView : ICanBeValidated
    {
        bool ReadOnly { set; }

        string SelectedRegion { get; set; }

        IList<KladrRegion> RegionList { set; }

        string SelectedDistrict { get; set; }

        IList<KladrDistrict> DistrictList { set; }

        string SelectedSettlement { get; set; }

		string SelectedSettlementType { get; set; }

        IList<KladrSettlement> SettlementList { set; }

        string SelectedStreet { get; set; }

		string SelectedStreetType { get; set; }

        IList<KladrStreet> StreetList { set; }

        string PostIndex { get; set; }

        string House { get; set; }

        string Building { get; set; }

        string Flat { get; set; }

        string AdditionalInfo { get; set; }

		event EventHandler OnRegionSelected;

		event EventHandler OnDistrictSelected;

		event EventHandler OnSettlementSelected;

    }
}
