/*
 * Study-type order that adds an organ text and a class type, and one of its constructors fills
 * both the organ and the inherited person.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Orders
{
    /// <summary>
    /// Описывает подготовленый приказ по ОУ о переходе на обучение учащихся по индивидуальным планам.
    /// </summary>
    [Serializable]
    public class DtoChangeToIndividualSTOrder : DtoChangeStudyTypeOrder
    {
        public DtoChangeToIndividualSTOrder()
            : base()
        {
        }

        private string organ;

        private ClassType classType;

        /// <summary>
        /// Runs the parameterless constructor first and then assigns both strings, so null
        /// arguments are stored as given.
        /// </summary>
        public DtoChangeToIndividualSTOrder(string organ, string person )
            : this()
        {
            this.organ = organ;
            // person is the protected field declared by DtoChangeStudyTypeOrder and read back
            // through its Person property.
            this.person = person;
        }

        public string Organ
        {
            get
            {
                return organ;
            }
            set
            {
                organ = value;
            }
        }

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
    }
}
