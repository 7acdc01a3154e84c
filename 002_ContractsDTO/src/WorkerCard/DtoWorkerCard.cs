/*
 * Aggregate of a worker's whole card: general data, addresses, military registration, and one list
 * per kind of record, such as bonuses, awards, service length, upgrades, retrainings and
 * vacations.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoWorkerCard : DtoIdentified
    {
        /// <summary>
        /// No constructor sets any of these members, so every list and object stays null until a
        /// caller assigns it.
        /// </summary>
        public IList<DtoOrderInfo> Orders { get; set; }
        public IList<DtoStavka> Stavka { get; set; }
        public DtoWorkerGeneralData GeneralData { get; set; }
        public DtoWorkerAddresses Addresses { get; set; }
        public IList<DtoContact> Contacts { get; set; }
        public IList<DtoEducationDocument> EducationDocuments { get; set; }
        public IList<DtoPostGraduateDocument> PostGraduateDocuments { get; set; }
        public IList<DtoPartTimeStudying> PartTimeStudyings { get; set; }
        public IList<DtoForeignLanguage> ForeignLanguages { get; set; }
        public IList<DtoOccupation> Occupations { get; set; }
        public IList<DtoSubject> Subjects { get; set; }
        public IList<DtoFamilyMember> FamilyMembers { get; set; }
        public DtoMilitaryRegistration MilitaryRegistration { get; set; }
        public IList<DtoSocialPrivilege> SocialPrivileges { get; set; }
        public IList<DtoWorkerBonus> Bonuses { get; set; }
        public IList<DtoWorkerAward> Awards { get; set; }
        public IList<DtoLesson> Lessons { get; set; }
        public IList<DtoWorkerStazh> Stazh { get; set; }
        public IList<DtoAttestation> Attestations { get; set; }
        public IList<DtoQualificationUpgrade> QualificationUpgrades { get; set; }
        public IList<DtoRetraining> Retrainings { get; set; }
        public IList<DtoVacation> Vacations { get; set; }
        /// <summary>
        /// Version and IsMaster also appear on the general data object, and nothing in this class
        /// keeps the two copies in step.
        /// </summary>
        public long Version { get; set; }
        public bool IsMaster { get; set; }
    }
}
