using System;

namespace Contracts.DTO.Orders
{
    [Serializable]
    public class DtoOrderStudent : DtoStudent, IOrderObject, IHasId
    {
        public DtoOrderStudent()
        {
        }

        /// <summary>
        /// Hands both values to the DtoStudent constructor; SchoolClass stays null until set.
        /// </summary>
        public DtoOrderStudent(string ixmenexCode, string fio) : base(ixmenexCode, fio)
        {

        }

        public string SchoolClass { get; set; }

        /// <summary>
        /// Read-only, with no backing field: it returns the inherited Fio, so it follows any change
        /// to Fio.
        /// </summary>
        public string Text 
        {
            get { return Fio; }
        }
    }
}
