/*
 * Gathers a unit's passport sections (general data, codes, schedule, control, documents,
 * organisations and FilialInfo) under a version number inherited from DtoVersioned. Equality and
 * hashing look only at version, OuId and GeneralData, so passports that differ only in other
 * sections still compare equal.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.OuPassport
{
    /// <summary>
    /// описание паспорта школы
    /// </summary>
    [Serializable]
    public class DtoOuPassport : DtoVersioned
    {
        public DtoOuPassport()
        {
           
        }

        /// <summary>
        /// Sets the inherited version directly and builds GeneralData from the name and code
        /// arguments. All other sections stay null. OuId can only be set here, because its setter
        /// is private.
        /// </summary>
        public DtoOuPassport(long ouId, string name, string shortName, string ixmenexCode, long ouVersion)
        {
            version = ouVersion;
            OuId = ouId;
            GeneralData = new DtoGeneralData(name, shortName, ixmenexCode);
        }

        public DtoAdditionalInfo AdditionalInfo { get; set; }

        public DtoCodes Codes { get; set; }

        public DtoStudyingSchedule StudyingSchedule { get; set; }

        public DtoOuControl OuControl { get; set; }

        public DtoGeneralData GeneralData { get; set; }

        public long OuId { get; private set; }

        public IList<DtoOuDocument> Documents { get; set; }

        public IList<DtoOrganizationInOu> Organizations { get; set; }

        public DtoOuDocument FilialInfo { get; set; }

        protected bool Equals(DtoOuPassport dtoOuPassport)
        {
            if (dtoOuPassport == null)
            {
                return false;
            }

            if (version != dtoOuPassport.version)
            {
                return false;
            }
            if (OuId != dtoOuPassport.OuId)
            {
                return false;
            }
            if (!Equals(GeneralData, dtoOuPassport.GeneralData))
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return Equals(obj as DtoOuPassport);
        }

        public override int GetHashCode()
        {
            // Casting each long to int keeps only its low 32 bits. Example: version 2, OuId 5 and
            // no GeneralData give 2, then 29*2+5 = 63, then 29*63 = 1827.
            int result = (int) version;
            result = 29 * result + (int) OuId;
            result = 29 * result + (GeneralData != null ? GeneralData.GetHashCode() : 0);
            return result;
        }
    }
}
