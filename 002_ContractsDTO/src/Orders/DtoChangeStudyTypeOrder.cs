using System;

namespace Contracts.DTO.Orders
{
    /// <summary>
    /// Общий суперкласс для приказов об обучении учащихся на дому/экстерном/по инд. программам/...
    /// </summary>
    [Serializable]    
    public class DtoChangeStudyTypeOrder : DtoStudentOrder
    {
        /// <summary>
        /// Protected so that the derived constructors can set it directly.
        /// </summary>
        protected string person;

        public string Person
        {
            get { return person; }
            set { person = value; }
        }
    }
}
