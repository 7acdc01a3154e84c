/*
 * Serializable value object holding an after-school activity type, an optional graduation document
 * type and a medal flag. Equals and GetHashCode both cover all three fields, so instances compare
 * by value.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.StudentCard
{
    [Serializable]
    public class DtoAfterSchool: IEquatable<DtoAfterSchool>
    {
        private AfterSchoolActivityType afterSchoolActivity;

        private GraduateDocumentType? graduatedDocument;

        private bool isMedalHand;

		public AfterSchoolActivityType AfterSchoolActivity
		{
			get { return afterSchoolActivity; }
			set { afterSchoolActivity = value; }
		}

	    public GraduateDocumentType? GraduatedDocument
	    {
		    get { return graduatedDocument; }
		    set { graduatedDocument = value; }
	    }

	    public bool IsMedalHand
	    {
		    get { return isMedalHand; }
		    set { isMedalHand = value; }
	    }


	    public DtoAfterSchool()
        {            
        }

	    /// <summary>
	    /// The two-argument constructor leaves isMedalHand false; use the three-argument
	    /// constructor to set it.
	    /// </summary>
	    public DtoAfterSchool(GraduateDocumentType? graduatedDocument, AfterSchoolActivityType afterSchoolActivity)
	    {
		    this.graduatedDocument = graduatedDocument;
		    this.afterSchoolActivity = afterSchoolActivity;
		}
		
		public DtoAfterSchool(GraduateDocumentType? graduatedDocument, AfterSchoolActivityType afterSchoolActivity,bool isMedalHand)
		{
			this.graduatedDocument = graduatedDocument;
			this.afterSchoolActivity = afterSchoolActivity;
			this.isMedalHand = isMedalHand;
		}


        /// <summary>
        /// Each field is compared with the static object.Equals, so two null graduation documents
        /// count as equal.
        /// </summary>
        public bool Equals(DtoAfterSchool dtoAfterSchool)
        {
            if (dtoAfterSchool == null)
            {
				return false;
            }
			
			if (!Equals(afterSchoolActivity, dtoAfterSchool.afterSchoolActivity))
			{
				return false;
			}

			if (!Equals(graduatedDocument, dtoAfterSchool.graduatedDocument))
			{
			    return false;
			}

			if (!Equals(isMedalHand, dtoAfterSchool.isMedalHand))
			{
				return false;
			}
            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as DtoAfterSchool);
        }
        public override int GetHashCode()
        {
            // Fields are folded in order with multiplier 29. A null GraduatedDocument hashes to 0
            // and a bool hashes to 1 or 0, so an activity hash h, no document and a medal give
            // 29*29*h + 0 + 1.
            int result = afterSchoolActivity != null ? afterSchoolActivity.GetHashCode() : 0;
            result = 29*result + graduatedDocument.GetHashCode();
            result = 29 * result + isMedalHand.GetHashCode();
            return result;
        }

	}
}
