/*
 * Study-type order that adds a class type, and its constructor stores the given person in the base
 * class's protected field.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Orders
{
    /// <summary>
    /// Описывает подготовленый приказ по ОУ об обучении учащихся экстерном.
    /// </summary>
    [Serializable]    
    public class DtoChangeToExternatSTOrder : DtoChangeStudyTypeOrder
    {
        private ClassType classType;

        public ClassType ClassType
        {
            get
            {
                return classType;
            }
            set
            {
                classType = value;
            }
        }

        public DtoChangeToExternatSTOrder(string person)
        {
            // Writes the inherited protected field directly, which has the same effect as calling
            // the Person setter.
            this.person = person;
        }

        /// <summary>
        /// Chains with null, so Person stays null until it is set.
        /// </summary>
        public DtoChangeToExternatSTOrder()
            : this(null)
        {
        }
    }
}
