/*
 * Holds one property value of a passport: its data type, property and passport ids, folder,
 * property type and the value itself as a string. Equality and hashing cover these six fields but
 * not the Changed flag. Data tracks whether it was modified after construction. Validation
 * delegates to the data type.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoMuoProperty : IEquatable<DtoMuoProperty>
    {
        private MuoPropertyTypeDataType dbType;
        private long muoPropertyId;
        private long muoPassportId;
        private string data;
        private bool changed;

        /// <summary>
        /// Compares data type, both ids, data, parent folder and property type. Two properties with
        /// the same content are equal even if only one of them is marked Changed.
        /// </summary>
        public bool Equals(DtoMuoProperty obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return Equals(obj.dbType, dbType) &&
                obj.muoPropertyId == muoPropertyId &&
                obj.muoPassportId == muoPassportId &&
                Equals(obj.data, data) &&
                Equals(obj.ParentFolder, ParentFolder) &&
                Equals(obj.MuoPropertyType, MuoPropertyType);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact runtime type, so an instance of a derived class equals only
            // itself through this override.
            if (obj.GetType() != typeof(DtoMuoProperty))
            {
                return false;
            }

            return Equals((DtoMuoProperty)obj);
        }

        /// <summary>
        /// Combines the same six fields as Equals by multiplying by 397 and XOR-ing, with a null
        /// data string counted as 0.
        /// </summary>
        public override int GetHashCode()
        {
            int result = dbType.GetHashCode();

            result = (result * 397) ^ muoPropertyId.GetHashCode();
            result = (result * 397) ^ muoPassportId.GetHashCode();
            result = (result * 397) ^ (data != null ? data.GetHashCode() : 0);
            result = (result * 397) ^ ParentFolder.GetHashCode();
            result = (result * 397) ^ MuoPropertyType.GetHashCode();

            return result;
        }

        public MuoPropertyTypeDataType DbType
        {
            get
            {
                return dbType;
            }
            set
            {
                dbType = value;
            }
        }

        public MuoPropertyFolder ParentFolder { get; set; }

        public long MuoPassportId
        {
            get
            {
                return muoPassportId;
            }
            set
            {
                muoPassportId = value;
            }
        }

        public long MuoPropertyId
        {
            get
            {
                return muoPropertyId;
            }
            set
            {
                muoPropertyId = value;
            }
        }

        public DtoMuoProperty()
        {
        }

        /// <summary>
        /// Copies the key, parent folder and data type from the property type description. It
        /// writes the data field directly, so a new object starts with Changed false.
        /// </summary>
        public DtoMuoProperty(long id, MuoPropertyTypeEx propertyType, string data, long passportId)
        {
            MuoPropertyType = propertyType.Key;
            ParentFolder = propertyType.ParentFolder;
            muoPropertyId = id;
            this.data = data;
            dbType = propertyType.DataType;
            muoPassportId = passportId;
        }

        public virtual string Data
        {
            get
            {
                return data;
            }
            set
            {
                // The flag is sticky. Setting "a" to "b" makes it true, and setting it back to "a"
                // leaves it true. Assigning an equal value changes nothing. Only the Changed
                // setter can clear it.
                changed = changed || data != value;
                data = value;
            }
        }

        public bool Changed
        {
            get
            {
                return changed;
            }
            set
            {
                changed = value;
            }
        }

        public MuoPropertyType MuoPropertyType { get; set; }

        /// <summary>
        /// Checks the current data string against the rules that the stored data type applies
        /// through its Validate method.
        /// </summary>
        public virtual bool Validate()
        {
            return dbType.Validate(data);
        }
    }
}
