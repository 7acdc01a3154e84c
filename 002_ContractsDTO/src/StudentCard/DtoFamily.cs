/*
 * Serializable description of a student's family: mother, father and trustee records, child
 * counts, two feature values, income, police control and orphan details. Equals and GetHashCode
 * treat it as a value, comparing the parents through DtoParent's own equality and checking the
 * orphan fields only when the family is marked as an orphan one. IsClassMaster is stored but left
 * out of both.
 */
using System;
using Contracts.DTO.Dictionaries;


namespace Contracts.DTO.StudentCard
{
    [Serializable]
    public class DtoFamily : IEquatable<DtoFamily>
    {

        /// <summary>
        /// Sets the counts, features, income and police control. The parents and orphan fields stay
        /// at their defaults, and IsOrphan is set to false explicitly.
        /// </summary>
        public DtoFamily(int totalChildren, int underAgeChildren,
            FamilyFeatureType familyFeature, FamilyFeatureType familyFeature2, 
            FamilyIncomeType familyIncome,
            bool policeControl)
        {
            TotalChildren = totalChildren;
            UnderAgeChildren = underAgeChildren;
            FamilyFeature = familyFeature;
            FamilyFeature2 = familyFeature2;
            FamilyIncome = familyIncome;
            PoliceControl = policeControl;
            IsOrphan = false;
        }

        public DtoFamily()
        {
            IsOrphan = false;
        }

        public DtoParent Mother { get; set; }

        public DtoParent Father { get; set; }

        public DtoParent Trustee { get; set; }

        public int TotalChildren { get; set; }

        public int UnderAgeChildren { get; set; }

        public FamilyFeatureType FamilyFeature { get; set; }

        public FamilyFeatureType FamilyFeature2{ get; set; }

        public FamilyIncomeType FamilyIncome { get; set; }

        public bool PoliceControl { get; set; }

        /// <summary>
        /// Сирота
        /// </summary>
        public bool IsOrphan { get; set; }

        /// <summary>
        /// OrphanPlace and the three document fields below only affect equality and hashing while
        /// IsOrphan is true.
        /// </summary>
        public OrphanHomeType OrphanPlace { get; set; }

        public string OrphanHomeDocumentName { get; set; }

        public string OrphanHomeDocumentNumber { get; set; }

        public DateTime? OrphanHomeDocumentDate { get; set; }

        /// <summary>
        /// Not used by Equals or GetHashCode, so two families that differ only here are equal.
        /// </summary>
        public bool IsClassMaster { get; set; }



        public bool Equals(DtoFamily dtoFamily)
        {
            if (dtoFamily == null)
            {
                return false;
            }


            // object.Equals calls DtoParent.Equals, so parents match by value, and two missing
            // parents match each other.
            if (!Equals(Mother, dtoFamily.Mother))
            {
                return false;
            }

            if (!Equals(Father, dtoFamily.Father))
            {
                return false;
            }

            if (!Equals(Trustee, dtoFamily.Trustee))
            {
                return false;
            }

            // The counts are ints compared directly; zero or negative values are accepted as they
            // are.
            if (TotalChildren != dtoFamily.TotalChildren)
            {
                return false;
            }

            if (UnderAgeChildren != dtoFamily.UnderAgeChildren)
            {
                return false;
            }


            if (!Equals(FamilyFeature, dtoFamily.FamilyFeature))
            {
                return false;
            }

            if (!Equals(FamilyFeature2, dtoFamily.FamilyFeature2))
            {
                return false;
            }

            if (!Equals(FamilyIncome, dtoFamily.FamilyIncome))
            {
                return false;
            }

            if (!Equals(PoliceControl, dtoFamily.PoliceControl))
            {
                return false;
            }

            // Checked before the orphan block, so both families have the same flag inside it.
            if (!Equals(IsOrphan, dtoFamily.IsOrphan))
            {
                return false;
            }

            // Orphan details are ignored for non-orphans. Two families with IsOrphan false but a
            // different OrphanPlace or document number are still equal.
            if (IsOrphan)
            {
                if (!Equals(OrphanPlace, dtoFamily.OrphanPlace))
                {
                    return false;
                }

                if (!Equals(OrphanHomeDocumentName, dtoFamily.OrphanHomeDocumentName))
                {
                    return false;
                }

                if (!Equals(OrphanHomeDocumentNumber, dtoFamily.OrphanHomeDocumentNumber))
                {
                    return false;
                }

                if (!Equals(OrphanHomeDocumentDate, dtoFamily.OrphanHomeDocumentDate))
                {
                    return false;
                }
            }
         
            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as DtoFamily);
        }

        /// <summary>
        /// Like Equals, the hash includes the orphan fields only when IsOrphan is set, so equal
        /// families always get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            // Each step multiplies by 29 and adds the next field, and int overflow wraps in the
            // default unchecked context. A null parent or string adds 0, and a null
            // OrphanHomeDocumentDate also hashes to 0.
            int result = (Mother != null ? Mother.GetHashCode() : 0);
            result = 29 * result + (Father != null ? Father.GetHashCode() : 0);
            result = 29 * result + (Trustee != null ? Trustee.GetHashCode() : 0);
            // Example: with all three parents null the result is still 0, then 29*0 + 3 = 3 for
            // three children, then 29*3 + 2 = 89 for two under-age children.
            result = 29 * result + TotalChildren;
            result = 29 * result + UnderAgeChildren;
            result = 29 * result + (FamilyFeature != null ? FamilyFeature.GetHashCode() : 0);
            result = 29 * result + (FamilyFeature2 != null ? FamilyFeature2.GetHashCode() : 0);
            result = 29 * result + (FamilyIncome != null ? FamilyIncome.GetHashCode() : 0);
            result = 29 * result + PoliceControl.GetHashCode();
            result = 29 * result + IsOrphan.GetHashCode();
            if (IsOrphan)
            {
                result = 29 * result + (OrphanPlace != null ? OrphanPlace.GetHashCode() : 0);
                result = 29 * result + (OrphanHomeDocumentName != null ? OrphanHomeDocumentName.GetHashCode() : 0);
                result = 29 * result + (OrphanHomeDocumentNumber != null ? OrphanHomeDocumentNumber.GetHashCode() : 0);
                result = 29 * result + OrphanHomeDocumentDate.GetHashCode();
            }
            return result;
        }
    }
}
