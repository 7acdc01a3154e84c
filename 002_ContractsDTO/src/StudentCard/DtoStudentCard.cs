/*
 * Serializable student card that gathers a student's identity, documents, family, deviation,
 * addresses and lists of orders, groups, lessons, marks, physical data, awards, activities,
 * achievements and contacts. Equals compares nearly every property in turn and stops at the first
 * difference. GetHashCode uses only a few of those same properties, so equal cards still share a
 * hash. The constructor creates an empty Fio and leaves every other reference, including the
 * lists, null.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;


namespace Contracts.DTO.StudentCard
{
    [Serializable]
    public class DtoStudentCard: IEquatable<DtoStudentCard>
    {
        /// <summary>
        /// Compared last in Equals through object.Equals, so the result depends on that type's own
        /// Equals.
        /// </summary>
        public DtoAfterSchoolActivities AfterSchoolActivities { get; set; }
        /// <summary>
        /// Nullable; two cards with null here match in Equals.
        /// </summary>
        public ClassType? TempClassType { get; set; }

        public CitizenshipType Citizenship { get; set; }

        public bool Newbie { get; set; }

        /// <summary>
        /// Takes part in equality, so two cards for the same student that differ only in Version
        /// are not equal.
        /// </summary>
        public long Version { get; set; }

        public long StudentId { get; set; }

        public DtoDocument Passport { get; set; }

        public DtoDocument BirthCertificate { get; set; }

        public DtoDocument ResidencePermit { get; set; }

        public DtoDocument TempIdDocument { get; set; }

        public DtoDocument OtherDocument { get; set; }

        public DtoMedicalInsurance MedicalInsurance { get; set; }

        public string IxmenexCode { get; set; }

        public string LkNumber { get; set; }

        public LanguageType NativeLanguage { get; set; }

        public Fio Fio { get; set; }

        public Sex? Sex { get; set; }

        public string BirthPlace { get; set; }

        public DateTime? BirthDate { get; set; }

        public DtoFamily Family { get; set; }

        /// <summary>
        /// DtoDeviation has no Equals override, so this property matches only when both cards hold
        /// the same instance or both hold null.
        /// </summary>
        public DtoDeviation Deviation { get; set; }
    
        public DtoAddress FaktAddress { get; set; }

        public DtoAddress RegistrationAddress { get; set; }

        public bool TravellStudent { get; set; }

        /// <summary>
        /// Each list is compared with object.Equals, which defers to the list instance itself. For
        /// List&lt;T&gt; that means identity, so separate lists with equal items make two cards
        /// unequal; null on both sides matches.
        /// </summary>
        public IList<DtoOrderInfo> Orders { get; set; }

        public IList<DtoStudentGroup> Groups { get; set; }
        
        public IList<DtoStudentLesson> StudentLessons { get; set; }

        public IList<DtoMarkHistory> MarkHistory { get; set; }
        
        public IList<DtoPhysicalData> PhysicalData { get; set; }

        public IList<DtoAward> Awards { get; set; }

        public IList<DtoOutClassActivity> OutClassActivities { get; set; }

        public IList<DtoAchievment> Achievements { get; set; }

        /// <summary>
        /// Neither compared in Equals nor used in the hash.
        /// </summary>
        public bool IsClassMaster { get; set; }

        public IList<DtoContact> Contacts { set; get; }

        public bool IsFreeFood { get; set; }

        /// <summary>
        /// Only Fio is created here; the lists and nested DTOs start null and must be assigned
        /// before use.
        /// </summary>
        public DtoStudentCard()
        {
            Fio = new Fio();
        }

        

        /// <summary>
        /// Checks run in a fixed order and return false at the first mismatch; the order affects
        /// speed only, not the result.
        /// </summary>
        public bool Equals(DtoStudentCard dtoStudentCard)
        {
            if (dtoStudentCard == null)
            {
                return false;
            }

            if (!Equals(TempClassType, dtoStudentCard.TempClassType))
            {
                return false;
            }

            if (!Equals(IxmenexCode, dtoStudentCard.IxmenexCode))
            {
                return false;
            }

            if (!Equals(LkNumber, dtoStudentCard.LkNumber))
            {
                return false;
            }

            if (!Equals(Fio, dtoStudentCard.Fio))
            {
                return false;
            }

            if (!Equals(Sex, dtoStudentCard.Sex))
            {
                return false;
            }

            if (!Equals(Passport, dtoStudentCard.Passport))
            {
                return false;
            }


            if (!Equals(BirthCertificate, dtoStudentCard.BirthCertificate))
            {
                return false;
            }

            if (!Equals(ResidencePermit, dtoStudentCard.ResidencePermit))
            {
                return false;
            }

            if (!Equals(TempIdDocument, dtoStudentCard.TempIdDocument))
            {
                return false;
            }

            if (!Equals(OtherDocument, dtoStudentCard.OtherDocument))
            {
                return false;
            }

            if (!Equals(MedicalInsurance, dtoStudentCard.MedicalInsurance))
            {
                return false;
            }

            if (!Equals(NativeLanguage, dtoStudentCard.NativeLanguage))
            {
                return false;
            }

            if (!Equals(BirthPlace, dtoStudentCard.BirthPlace))
            {
                return false;
            }

            if (!Equals(BirthDate, dtoStudentCard.BirthDate))
            {
                return false;
            }

            // Goes through DtoFamily.Equals, which compares by value and ignores its own
            // IsClassMaster.
            if (!Equals(Family, dtoStudentCard.Family))
            {
                return false;
            }

            if (!Equals(Deviation, dtoStudentCard.Deviation))
            {
                return false;
            }

            if (!Equals(FaktAddress, dtoStudentCard.FaktAddress))
            {
                return false;
            }

			if (!Equals(TravellStudent, dtoStudentCard.TravellStudent))
			{
				return false;
			}

			if (!Equals(IsFreeFood, dtoStudentCard.IsFreeFood))
			{
				return false;
			}

			if (!Equals(RegistrationAddress, dtoStudentCard.RegistrationAddress))
			{
			    return false;
			}

            if (!Equals(Orders, dtoStudentCard.Orders))
            {
                return false;
            }

            if (!Equals(Groups, dtoStudentCard.Groups))
            {
                return false;
            }

            if (!Equals(StudentLessons, dtoStudentCard.StudentLessons))
            {
                return false;
            }
            if (!Equals(MarkHistory, dtoStudentCard.MarkHistory))
            {
                return false;
            }

            if (!Equals(PhysicalData, dtoStudentCard.PhysicalData))
            {
                return false;
            }
            if (!Equals(Awards, dtoStudentCard.Awards))
            {
                return false;
            }

            if (!Equals(OutClassActivities, dtoStudentCard.OutClassActivities))
            {
                return false;
            }
            if (!Equals(Achievements, dtoStudentCard.Achievements))
            {
                return false;
            }

            if (!Equals(Contacts, dtoStudentCard.Contacts))
            {
                return false;
            }
	        

			// StudentId and Version are longs that are boxed and compared by value.
			if (!Equals(StudentId, dtoStudentCard.StudentId))
			{
				return false;
			}


		    if (!Equals(Version, dtoStudentCard.Version))
		    {
			    return false;
		    }

		    if (!Equals(Newbie, dtoStudentCard.Newbie))
		    {
			    return false;
		    }


            if (!Equals(Citizenship,dtoStudentCard.Citizenship))
            {
                return false;
            }

			
            if (!Equals(AfterSchoolActivities, dtoStudentCard.AfterSchoolActivities))
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a card becomes null through the as cast and so returns false.
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as DtoStudentCard);
        }
        public override int GetHashCode()
        {
            // Every property used here is also checked in Equals, so equal cards get equal hashes.
            int result = (IxmenexCode != null ? IxmenexCode.GetHashCode() : 0);
            result = 29*result + (LkNumber != null ? LkNumber.GetHashCode() : 0);
            result = 29*result + (Fio != null ? Fio.GetHashCode() : 0);
            // The long ids are cut to int. Example: null IxmenexCode and LkNumber, Fio hash f,
            // StudentId 5 and Version 2 give 29*(29*f + 5) + 2 = 841*f + 147.
            result = 29*result + (int) StudentId;
            result = 29*result + (int) Version;
            return result;
        }

    }
}
