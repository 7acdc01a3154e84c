/*
 * A versioned identified base class and an organization-like record with classes built on top of
 * it.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoVersioned : DtoIdentified
    {
        /// <summary>
        /// The field is protected, so derived classes can set the version directly without the
        /// property.
        /// </summary>
        protected long version;

        public long Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }
    }

    [Serializable]
    public class DtoUkp : DtoVersioned
    {
        public DtoAddress DtoAddress { get; set; }

        public string Phone { get; set; }

        public string ShortName { get; set; }

        public bool IsUkp { get; set; }

        public string Text { get; set; }

        public IList<DtoSchoolClass> Classes { get; set; }

        public DtoUkp()
        {
            Classes = new List<DtoSchoolClass>();
            // Both constructors set IsUkp to true and create an empty class list. DtoAddress stays
            // null until it is assigned.
            IsUkp = true;
        }

        public DtoUkp(long ukpId, string text)
        {
            IsUkp = true;
            Id = ukpId;
            Text = text;
            Classes = new List<DtoSchoolClass>();
        }
    }
}
