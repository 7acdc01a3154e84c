/*
 * Carries one organisational unit's full and short names, code, active flag and status text, along
 * with its Id.
 */
using System;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoOu : DtoIdentified
    {
        public string Name { get; set; }

        public string ShortName { get; set; }

        public string IxmenexCode { get; set; }

        public bool IsActive { get; set; }

        public string Status { get; set; }

        public DtoOu()
        {
        }

        public DtoOu(long id, string name, string shortName, string ixmenexCode, bool isActive)
        {
            Id = id;
            Name = name;
            ShortName = shortName;
            IxmenexCode = ixmenexCode;
            IsActive = isActive;
        }

        public string Text
        {
            // Joins IxmenexCode and ShortName with a space. A null part formats as an empty
            // string, so code 7 with no short name gives "7 ".
            get { return string.Format("{0} {1}", IxmenexCode, ShortName); }
        }
    }
}
