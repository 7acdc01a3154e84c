/*
 * Holds one property value of an entity as a serializable object: a string payload with folder,
 * type and data-type descriptors, compared by value. Setting Data raises a Changed flag. The
 * constructor assigns the field directly, so a new object starts unchanged. Validate passes the
 * raw payload to the DbType's own check.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
	[Serializable]
	public class DtoOuProperty : IEquatable<DtoOuProperty>
	{
		#region Fields and properties

		private string data;

		public OuPropertyFolder Folder { get; set; }

		public OuPropertyTypeDataType DbType { get; set; }

		public Int64 OuId { get; set; }

		public Int64 PropertyId { get; set; }

		public OuPropertyTypeEx OuPropertyType { get; set; }

		public bool Changed { get; set; }

		public virtual string Data
		{
			get { return data; }
			set
			{
				// Changed never resets here, so "a"→"b"→"a" leaves it true.
				Changed = Changed || data != value;
				data = value;
			}
		}
		#endregion

		#region Constructor

		public DtoOuProperty()
		{
		}

		public DtoOuProperty(OuPropertyFolder folder, OuPropertyTypeEx type, OuPropertyTypeDataType dbType, Int64 ouPropertyId, string data)
		{
			Folder = folder;
			PropertyId = ouPropertyId;
			this.data = data;
			DbType = dbType;
			OuPropertyType = type;
		}
		#endregion

		#region Methods

		public virtual bool Validate()
		{
			return DbType.Validate(data);
		}

		public bool Equals(DtoOuProperty obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// DbType and Changed are left out of equality.
			return Equals(obj.data, data) && Equals(obj.Folder, Folder) && obj.OuId == OuId && obj.PropertyId == PropertyId && Equals(obj.OuPropertyType, OuPropertyType);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// An exact type match means a subclass instance never equals a base one, which keeps
			// Equals symmetric.
			if (obj.GetType() != typeof (DtoOuProperty)) return false;
			return Equals((DtoOuProperty) obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// The hash multiplies by 397 and XORs the same fields Equals compares, so equal
				// objects hash alike.
				int result = (data != null ? data.GetHashCode() : 0);
				result = (result*397) ^ Folder.GetHashCode();
				result = (result*397) ^ OuId.GetHashCode();
				result = (result*397) ^ PropertyId.GetHashCode();
				result = (result*397) ^ (OuPropertyType != null ? OuPropertyType.GetHashCode() : 0);
				return result;
			}
		}

		public static bool operator ==(DtoOuProperty left, DtoOuProperty right)
		{
			// The static object.Equals handles null on either side before calling the override.
			return Equals(left, right);
		}

		public static bool operator !=(DtoOuProperty left, DtoOuProperty right)
		{
			return !Equals(left, right);
		}
		#endregion
	}
}
