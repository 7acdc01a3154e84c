/*
 * Identified record of cabinet and equipment counts for one subject within one organization,
 * selected by OuId and CabinetSecuritySubject. Every count is a plain int that defaults to 0, and
 * nothing checks for negative values. NeedEquipment is free text alongside the counts. The class
 * holds data only, with no logic or cross-field rules.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoCabinetSecurity : DtoIdentified
    {
        /// <summary>
        /// Identifier of the owning organization. It is a plain long, so an unset value reads as 0.
        /// </summary>
        private long ouId;
        private CabinetSecuritySubject cabinetSecuritySubject;
        /// <summary>
        /// The cabinet totals and the four equipment counters are independent. No code relates
        /// them, for example special cabinets to all cabinets.
        /// </summary>
        private int cabinetQuantity;
        private int specCabinetQuantity;
        private int printedEquipment;
        private int demonstrationEquipment;
        private int laborEquipment;
        private int corEquipment;
        /// <summary>
        /// Free-text field that stays null until set.
        /// </summary>
        private string needEquipment;

        public long OuId
        {
            get
            {
                return ouId;
            }

            set
            {
                ouId = value;
            }
        }

        public CabinetSecuritySubject CabinetSecuritySubject
        {
            get
            {
                return cabinetSecuritySubject;
            }

            set
            {
                cabinetSecuritySubject = value;
            }
        }

        public int CabinetQuantity
        {
            get
            {
                return cabinetQuantity;
            }

            set
            {
                cabinetQuantity = value;
            }
        }

        public int SpecCabinetQuantity
        {
            get
            {
                return specCabinetQuantity;
            }

            set
            {
                specCabinetQuantity = value;
            }
        }

        public int PrintedEquipment
        {
            get
            {
                return printedEquipment;
            }

            set
            {
                printedEquipment = value;
            }
        }

        public int DemonstrationEquipment
        {
            get
            {
                return demonstrationEquipment;
            }

            set
            {
                demonstrationEquipment = value;
            }
        }

        public int LaborEquipment
        {
            get
            {
                return laborEquipment;
            }

            set
            {
                laborEquipment = value;
            }
        }

        public int CorEquipment
        {
            get
            {
                return corEquipment;
            }

            set
            {
                corEquipment = value;
            }
        }

        public string NeedEquipment
        {
            get
            {
                return needEquipment;
            }

            set
            {
                needEquipment = value;
            }
        }
    }
}
