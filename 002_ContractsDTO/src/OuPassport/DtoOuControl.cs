/*
 * Holds a HasPopSovet flag and a dictionary of DtoOuControlForm entries keyed by
 * SelfGovernmentType, so there is at most one form per type.
 */
namespace Contracts.DTO.OuPassport
{
    using System;
    using System.Collections.Generic;

    using Contracts.DTO.Dictionaries;

    [Serializable]
    public class DtoOuControl
    {
        private bool hasPopSovet;

        /// <summary>
        /// Not created here, so it is null until assigned. Nothing keeps each key equal to the
        /// SelfGovernmentType stored inside its form.
        /// </summary>
        private IDictionary<SelfGovernmentType, DtoOuControlForm> controlForms;

        public bool HasPopSovet
        {
            get
            {
                return this.hasPopSovet;
            }

            set
            {
                this.hasPopSovet = value;
            }
        }

        public IDictionary<SelfGovernmentType, DtoOuControlForm> ControlForms
        {
            get
            {
                return this.controlForms;
            }

            set
            {
                this.controlForms = value;
            }
        }
    }
}
