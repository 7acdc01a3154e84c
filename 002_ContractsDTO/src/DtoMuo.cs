using System;

namespace Contracts.DTO
{
    /// <summary>
    /// A district education office.
    /// </summary>
    [Serializable]
    public class DtoMuo : DtoIdentified
    {
        public string Name { get; set; }

        public string IxmenexCode { get; set; }

        /// <summary>
        /// IxmenexCode must not be null, or the call to Replace throws. Every "RONO" in the code is
        /// removed, not only a prefix; for example "RONO12" with the name "X" gives "12 X".
        /// </summary>
        public string Text
        {
            get
            {
                return string.Format("{0} {1}", IxmenexCode.Replace("RONO", string.Empty), Name);
            }
        }

        public DtoMuo()
        {
        }

        public DtoMuo(long id, string name)
            : base(id)
        {
            Name = name;
        }

        public DtoMuo(long id, string name, string ixmenexCode)
            : this(id, name)
        {
            IxmenexCode = ixmenexCode;
        }
    }
}
