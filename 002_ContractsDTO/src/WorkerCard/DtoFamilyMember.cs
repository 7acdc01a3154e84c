/*
 * Records one family member of a worker as a relation type, a full name and a birth year, each
 * held in a property backed by a field.
 */
using System;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoFamilyMember : DtoIdentified
    {
        private FamilyMemberType familyMemberType;
        private Fio fio;
        private int birthYear;

        public FamilyMemberType FamilyMemberType
        {
            get { return familyMemberType; }
            set { familyMemberType = value; }
        }

        public Fio Fio
        {
            get { return fio; }
            set { fio = value; }
        }

        public int BirthYear
        {
            get { return birthYear; }
            set { birthYear = value; }
        }

        /// <summary>
        /// Fio is created here so its parts can be set right after construction. birthYear stays 0
        /// until it is set.
        /// </summary>
        public DtoFamilyMember()
        {
            Fio = new Fio();
        }
    }
}
