/*
 * Identified mark type tied to a lesson, with value equality over lesson, description, short text
 * and standard type.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoMarkType : DtoIdentified
    {
        public long LessonId { get; set; }

        public string Description { get; set; }

        public string ShortText { get; set; }

        public StandardMarkType StandardMarkType { get; set; }

        /// <summary>
        /// A LessonId of -1 on either side acts as a wildcard and skips the lesson comparison. For
        /// example, lesson -1 against lesson 7 goes on to compare the other fields, while lesson 3
        /// against lesson 7 returns false at once.
        /// </summary>
        public bool Equals(DtoMarkType dtoMarkType)
        {
            if (dtoMarkType == null)
            {
                return false;
            }

            if (LessonId != -1 && dtoMarkType.LessonId != -1 && LessonId != dtoMarkType.LessonId)
            {
                return false;
            }

            // The two-argument Equals here resolves to object.Equals, so two null descriptions
            // count as equal.
            if (!Equals(Description, dtoMarkType.Description))
            {
                return false;
            }

            if (!Equals(ShortText, dtoMarkType.ShortText))
            {
                return false;
            }

            if (!Equals(StandardMarkType, dtoMarkType.StandardMarkType))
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

            return Equals(obj as DtoMarkType);
        }

        /// <summary>
        /// Starts from the base hash, then mixes in each field by multiplying by 29 and adding. The
        /// lesson is left out when it is -1. The cast to int keeps only the low 32 bits of
        /// LessonId.
        /// </summary>
        public override int GetHashCode()
        {
            int result = base.GetHashCode();

            if (LessonId != -1)
            {
                result = (29 * result) + (int)LessonId;
            }

            result = (29 * result) + (Description != null ? Description.GetHashCode() : 0);
            result = (29 * result) + (ShortText != null ? ShortText.GetHashCode() : 0);
            result = (29 * result) + StandardMarkType.GetHashCode();

            return result;
        }
    }
}
