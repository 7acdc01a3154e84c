/*
 * Holds a postal address as eleven independent string parts, with value equality over all of them.
 * Equals and GetHashCode use the same eleven fields, so instances with identical parts compare
 * equal and hash alike. Copy yields an instance equal to its source. The ReadOnly flag lies
 * outside that set. ToString assembles a single display line from a subset of the parts.
 */
using System;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoAddress : IEquatable<DtoAddress>
    {
        private string postIndex;
        private string region;
        private string district;
        private string settlementType;
        private string settlement;
        private string streetType;
        private string street;
        private string house;
        private string building;
        private string flat;
        private string additionalInfo;

        public DtoAddress(string postIndex, string region, string district, string settlementType, 
            string settlement, string streetType, string street, string house, string building, string flat,
            string additionalInfo)
        {
            this.postIndex = postIndex;
            this.region = region;
            this.district = district;
            this.settlementType = settlementType;
            this.settlement = settlement;
            this.streetType = streetType;
            this.street = street;
            this.house = house;
            this.building = building;
            this.flat = flat;
            this.additionalInfo = additionalInfo;
        }

        public DtoAddress(string postIndex, string region, string district, string settlementType, 
            string settlement, string streetType, string street, string house, string building, string flat, 
            string additionalInfo, bool readOnly)
            : this(postIndex, region, district,  settlementType, settlement, streetType, street, house, building, flat, additionalInfo)
        {
            this.readOnly = readOnly;
        }

        /// <summary>
        /// Set only by the twelve-argument constructor. The readonly field cannot change
        /// afterwards, and every other constructor leaves it false.
        /// </summary>
        private readonly bool readOnly;
        /// <summary>
        /// признак возможности редактирования записей
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
        }

        /// <summary>
        /// Leaves every part null, which Equals and GetHashCode treat as an ordinary value. Two
        /// empty addresses compare equal and both hash to 0.
        /// </summary>
        public DtoAddress()
        {
        }

        public string PostIndex
        {
            get { return postIndex; }
            set { postIndex = value; }
        }

        public string Region
        {
            get { return region; }
            set { region = value; }
        }

        public string District
        {
            get { return district; }
            set { district = value; }
        }

        public string SettlementType
        {
            get { return settlementType; }
            set { settlementType = value; }
        }

        public string Settlement
        {
            get { return settlement; }
            set { settlement = value; }
        }

        public string StreetType
        {
            get { return streetType; }
            set { streetType = value; }
        }

        public string Street
        {
            get { return street; }
            set { street = value; }
        }

        public string House
        {
            get { return house; }
            set { house = value; }
        }

        public string Building
        {
            get { return building; }
            set { building = value; }
        }

        public string Flat
        {
            get { return flat; }
            set { flat = value; }
        }

        public string AdditionalInfo
        {
            get { return additionalInfo; }
            set { additionalInfo = value; }
        }

        /// <summary>
        /// Compares part by part through the static object.Equals. Two null parts count as equal,
        /// but a null part against a non-null one does not. The first mismatch returns false.
        /// ReadOnly is never compared.
        /// </summary>
        public bool Equals(DtoAddress dtoAddress)
        {
            if (dtoAddress == null)
            {
                return false;
            }

            if (!Equals(postIndex, dtoAddress.postIndex))
            {
                return false;
            }
            if (!Equals(region, dtoAddress.region))
            {
                return false;
            }
            if (!Equals(district, dtoAddress.district))
            {
                return false;
            }
            if (!Equals(settlementType, dtoAddress.settlementType))
            {
                return false;
            }
            if (!Equals(settlement, dtoAddress.settlement))
            {
                return false;
            }
            if (!Equals(street, dtoAddress.street))
            {
                return false;
            }
            if (!Equals(streetType, dtoAddress.streetType))
            {
                return false;
            }
            if (!Equals(house, dtoAddress.house))
            {
                return false;
            }
            if (!Equals(building, dtoAddress.building))
            {
                return false;
            }
            if (!Equals(flat, dtoAddress.flat))
            {
                return false;
            }
            if (!Equals(additionalInfo, dtoAddress.additionalInfo))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A new address with the same eleven parts that Equals compares.
        /// </summary>
        public DtoAddress Copy()
        {
            // Uses the eleven-argument constructor, so the copy's ReadOnly is false even when the
            // source is read-only.
            return new DtoAddress(postIndex, region, district, settlementType, settlement, streetType, street, house,
                building, flat, additionalInfo);
        }

        /// <summary>
        /// Возвращает строку с адресом (для отображения в колонке)
        /// </summary>
        /// <returns>строка с адресом для отображения в колонке</returns>
        public override string ToString()
        {
            // When Region equals District, the second slot is District followed by " край".
            // Otherwise it is Region with " край, " and then District with " район". House and
            // Flat always carry their prefixes, even when null. Building and AdditionalInfo are
            // left out. Example: index 123456, Region A, District B, settlement type v, Settlement
            // S, street type str, Street Main, House 5 and Flat 7 give "123456, A край, B район, v
            // S, str Main, д. 5, кв.7".
            return string.Format("{0}, {1}, {6} {2}, {7} {3}, {4}{5}", PostIndex,
                Region == District ? District + " край" : Region + " край, " + District + " район", Settlement, Street,
                "д. " + House, ", кв." + Flat, SettlementType, StreetType);
        }

        public override bool Equals(object obj)
        {
            // Returns true at once for the same reference, then defers to the typed overload. For
            // a non-address, obj as DtoAddress is null, so that case returns false.
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return Equals(obj as DtoAddress);
        }

        public override int GetHashCode()
        {
            // Folds the same eleven parts as Equals into one value, multiplying by 29 before
            // adding each part. Null parts add 0, and overflow wraps around in the default
            // unchecked context. Example: a postIndex with hash h and every other part null gives
            // h times 29 to the tenth power, wrapped.
            var result = postIndex != null ? postIndex.GetHashCode() : 0;
            result = 29 * result + (region != null ? region.GetHashCode() : 0);
            result = 29 * result + (district != null ? district.GetHashCode() : 0);
            result = 29 * result + (settlementType != null ? settlementType.GetHashCode() : 0);
            result = 29 * result + (settlement != null ? settlement.GetHashCode() : 0);
            result = 29 * result + (street != null ? street.GetHashCode() : 0);
            result = 29 * result + (streetType != null ? streetType.GetHashCode() : 0);
            result = 29 * result + (house != null ? house.GetHashCode() : 0);
            result = 29 * result + (building != null ? building.GetHashCode() : 0);
            result = 29 * result + (flat != null ? flat.GetHashCode() : 0);
            result = 29 * result + (additionalInfo != null ? additionalInfo.GetHashCode() : 0);
            return result;
        }
    }
}
