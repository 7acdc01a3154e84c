/*
 * General personal data of a worker, held in private fields behind plain properties: codes, name,
 * documents, birth details and ids. Equals(DtoWorkerGeneralData) compares twenty-one fields one by
 * one, Equals(object) forwards to it, and GetHashCode combines the same fields, so instances with
 * equal data match in hash-based collections. IsMaster is an auto-property that is left out of
 * both, so instances that differ only in it count as equal and hash alike.
 */
using System;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoWorkerGeneralData : IEquatable<DtoWorkerGeneralData>
    {
        public string IxmenexCode
        {
            get { return ixmenexCode; }
            set { ixmenexCode = value; }
        }

        public string LkNumber
        {
            get { return lkNumber; }
            set { lkNumber = value; }
        }

        public Fio Fio
        {
            get { return fio; }
            set { fio = value; }
        }

        public Sex? Sex
        {
            get { return sex; }
            set { sex = value; }
        }

        public CitizenshipType Citizenship
        {
            get { return citizenship; }
            set { citizenship = value; }
        }

        public EducationType? Education
        {
            get { return education; }
            set { education = value; }
        }

        public MaritalStatusType MaritalStatus
        {
            get { return maritalStatus; }
            set { maritalStatus = value; }
        }

        public bool YoungSpecialist
        {
            get { return youngSpecialist; }
            set { youngSpecialist = value; }
        }

        public string InnNumber
        {
            get { return innNumber; }
            set { innNumber = value; }
        }

        public string Pensionnoe
        {
            get { return pensionnoe; }
            set { pensionnoe = value; }
        }

        public DtoDocument Passport
        {
            get { return passport; }
            set { passport = value; }
        }

        public DtoDocument BirthCertificate
        {
            get { return birthCertificate; }
            set { birthCertificate = value; }
        }

        public DtoDocument ResidencePermit
        {
            get { return residencePermit; }
            set { residencePermit = value; }
        }

        public DtoDocument TempIdDocument
        {
            get { return tempIdDocument; }
            set { tempIdDocument = value; }
        }

        public DtoDocument OtherDocument
        {
            get { return otherDocument; }
            set { otherDocument = value; }
        }

        public DtoMedicalInsurance MedicalInsurance
        {
            get { return medicalInsurance; }
            set { medicalInsurance = value; }
        }

        public string BirthPlace
        {
            get { return birthPlace; }
            set { birthPlace = value; }
        }

        public DateTime? BirthDate
        {
            get { return birthDate; }
            set { birthDate = value; }
        }

        public DateTime? LivingPlaceRegistrationDate
        {
            get { return livingPlaceRegistrationDate; }
            set { livingPlaceRegistrationDate = value; }
        }

        public long WorkerId
        {
            get { return workerId; }
            set { workerId = value; }
        }

        public long Version
		{
			get { return version; }
			set { version = value; }
		}

        /// <summary>
        /// Not part of Equals or GetHashCode, so it cannot be used to tell otherwise equal
        /// instances apart.
        /// </summary>
        public bool IsMaster { get; set; }

        /// <summary>
        /// Every field from here down takes part in both Equals and GetHashCode. A new field needs
        /// a line in each method, because a field added to GetHashCode but not to Equals would give
        /// equal objects different hashes.
        /// </summary>
        private string ixmenexCode;
        private string lkNumber;
        private Fio fio;
        private Sex? sex;
        private CitizenshipType citizenship;
        private EducationType? education;
        private MaritalStatusType maritalStatus;
        private bool youngSpecialist;
        private string innNumber;
        private string pensionnoe;
        private DtoDocument passport;
        private DtoDocument birthCertificate;
        private DtoDocument residencePermit;
        private DtoDocument tempIdDocument;
        private DtoDocument otherDocument;
        private DtoMedicalInsurance medicalInsurance;
        private string birthPlace;
        private DateTime? birthDate;
        private DateTime? livingPlaceRegistrationDate;
        private long workerId;
    	private long version;

    	/// <summary>
    	/// Returns false for null or at the first differing field, checked in declaration order,
    	/// and returns true only when all twenty-one fields match. Each check uses the static
    	/// object.Equals, which treats two nulls as equal and one null as different, and otherwise
    	/// calls the field's own Equals, so members such as fio or passport compare by whatever
    	/// Equals their types define.
    	/// </summary>
    	public bool Equals(DtoWorkerGeneralData dtoWorkerGeneralData)
        {
            // A null argument is never equal; this also handles a failed cast coming from
            // Equals(object).
            if (ReferenceEquals(null, dtoWorkerGeneralData))
            {
                return false;
            }

            // String fields compare by value through string.Equals, so case and whitespace both
            // matter.
            if (!Equals(ixmenexCode, dtoWorkerGeneralData.ixmenexCode))
            {
                return false;
            }
            
			if (!Equals(lkNumber, dtoWorkerGeneralData.lkNumber))
			{
				return false;
			}
			
			if (!Equals(fio, dtoWorkerGeneralData.fio))
            {
                return false;
            }

            // Nullable and value-typed fields are boxed for object.Equals; two unset values
            // compare equal, while an unset value and a set one do not.
            if (!Equals(sex, dtoWorkerGeneralData.sex))
            {
                return false;
            }

            if (!Equals(citizenship, dtoWorkerGeneralData.citizenship))
            {
                return false;
            }

            if (!Equals(education, dtoWorkerGeneralData.education))
            {
                return false;
            }

            if (!Equals(maritalStatus, dtoWorkerGeneralData.maritalStatus))
            {
                return false;
            }

            if (!Equals(youngSpecialist, dtoWorkerGeneralData.youngSpecialist))
            {
                return false;
            }

            if (!Equals(innNumber, dtoWorkerGeneralData.innNumber))
            {
                return false;
            }

            if (!Equals(pensionnoe, dtoWorkerGeneralData.pensionnoe))
            {
                return false;
            }

            if (!Equals(passport, dtoWorkerGeneralData.passport))
            {
                return false;
            }

            if (!Equals(birthCertificate, dtoWorkerGeneralData.birthCertificate))
            {
                return false;
            }

            if (!Equals(residencePermit, dtoWorkerGeneralData.residencePermit))
            {
                return false;
            }

            if (!Equals(tempIdDocument, dtoWorkerGeneralData.tempIdDocument))
            {
                return false;
            }

            if (!Equals(otherDocument, dtoWorkerGeneralData.otherDocument))
            {
                return false;
            }

            if (!Equals(medicalInsurance, dtoWorkerGeneralData.medicalInsurance))
            {
                return false;
            }

            if (!Equals(birthPlace, dtoWorkerGeneralData.birthPlace))
            {
                return false;
            }

            if (!Equals(birthDate, dtoWorkerGeneralData.birthDate))
            {
                return false;
            }

            if (!Equals(livingPlaceRegistrationDate, dtoWorkerGeneralData.livingPlaceRegistrationDate))
            {
                return false;
            }

            // The id and version are compared directly as longs, with no boxing.
            if (workerId != dtoWorkerGeneralData.workerId)
            {
                return false;
            }

            if (version != dtoWorkerGeneralData.version)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The same reference returns true at once. Otherwise the as-cast yields null for any other
        /// type, which the typed Equals turns into false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || Equals(obj as DtoWorkerGeneralData);
        }

        /// <summary>
        /// Starts from the first field's hash, then for each further field multiplies the running
        /// value by 29 and adds that field's hash, in the same order as Equals. A null reference
        /// adds 0. For example, if ixmenexCode hashes to 3 and lkNumber to 5, the value after two
        /// steps is 29 * 3 + 5 = 92. The int arithmetic can overflow, and in C#'s default unchecked
        /// context it wraps around.
        /// </summary>
        public override int GetHashCode()
        {
            int result = ixmenexCode != null ? ixmenexCode.GetHashCode() : 0;
            result = 29 * result + (lkNumber != null ? lkNumber.GetHashCode() : 0);
            result = 29 * result + (fio != null ? fio.GetHashCode() : 0);
            // Needs no null check, because GetHashCode on an empty Nullable returns 0.
            result = 29 * result + sex.GetHashCode();
            result = 29 * result + (citizenship != null ? citizenship.GetHashCode() : 0);
            result = 29 * result + education.GetHashCode();
            result = 29 * result + (maritalStatus != null ? maritalStatus.GetHashCode() : 0);
            // A bool hashes to 1 for true and 0 for false.
            result = 29 * result + youngSpecialist.GetHashCode();
            result = 29 * result + (innNumber != null ? innNumber.GetHashCode() : 0);
            result = 29 * result + (pensionnoe != null ? pensionnoe.GetHashCode() : 0);
            result = 29 * result + (passport != null ? passport.GetHashCode() : 0);
            result = 29 * result + (birthCertificate != null ? birthCertificate.GetHashCode() : 0);
            result = 29 * result + (residencePermit != null ? residencePermit.GetHashCode() : 0);
            result = 29 * result + (tempIdDocument != null ? tempIdDocument.GetHashCode() : 0);
            result = 29 * result + (otherDocument != null ? otherDocument.GetHashCode() : 0);
            result = 29 * result + (medicalInsurance != null ? medicalInsurance.GetHashCode() : 0);
            result = 29 * result + (birthPlace != null ? birthPlace.GetHashCode() : 0);
            result = 29 * result + birthDate.GetHashCode();
            result = 29 * result + livingPlaceRegistrationDate.GetHashCode();
            // The cast keeps only the low 32 bits of the long, so ids that differ only above those
            // bits add the same amount.
            result = 29 * result + (int)workerId;
            result = 29 * result + (int)version;
            return result;
        }
    }
}
