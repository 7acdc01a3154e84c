/*
 * Serializable order data that adds a previous Stavka, a switch type and a switch reason to the
 * inherited Stavka, with value equality over those four values. The operators, both Equals
 * overloads and GetHashCode all use the same fields, so they stay consistent with each other.
 */
using System;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;
using JetBrains.Annotations;

namespace Contracts.DTO.Orders {
    [Serializable]
    public class DtoJobSwitchOrder : DtoJobSuggestedOrder {
        public DtoStavka OldStavka { get; set; }
        public JobCharacter SwitchType { get; set; }
        public string SwitchReason { get; set; }

        #region Equals & ==

        public static bool operator !=([CanBeNull] DtoJobSwitchOrder dtoJobSwitchOrder1, [CanBeNull] DtoJobSwitchOrder dtoJobSwitchOrder2) {
            return !Equals(dtoJobSwitchOrder1, dtoJobSwitchOrder2);
        }

        /// <summary>
        /// Static object.Equals handles the same reference and nulls first, so two nulls compare
        /// equal, and then calls the virtual Equals(object).
        /// </summary>
        public static bool operator ==([CanBeNull] DtoJobSwitchOrder dtoJobSwitchOrder1, [CanBeNull] DtoJobSwitchOrder dtoJobSwitchOrder2) {
            return Equals(dtoJobSwitchOrder1, dtoJobSwitchOrder2);
        }

        /// <summary>
        /// Only these four values decide equality, and a null argument is never equal.
        /// </summary>
        public bool Equals([CanBeNull] DtoJobSwitchOrder dtoJobSwitchOrder) {
            // The overloaded == used here returns true only when the argument itself is null.
            if (dtoJobSwitchOrder == null) {
                return false;
            }

            if (!Equals(Stavka, dtoJobSwitchOrder.Stavka)) {
                return false;
            }

            if (!Equals(OldStavka, dtoJobSwitchOrder.OldStavka)) {
                return false;
            }

            if (!Equals(SwitchType, dtoJobSwitchOrder.SwitchType)) {
                return false;
            }

            if (!Equals(SwitchReason, dtoJobSwitchOrder.SwitchReason)) {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(this, obj)) {
                return true;
            }
            // A value of another type becomes null after the cast, so the typed overload returns
            // false.
            return Equals(obj as DtoJobSwitchOrder);
        }

        public override int GetHashCode() {
            // Values are combined with multiplier 29, and a null value counts as 0; with all four
            // null the result is 0.
            var result = (OldStavka != null ? OldStavka.GetHashCode() : 0);
            result = 29 * result + (Stavka != null ? Stavka.GetHashCode() : 0);
            result = 29 * result + (SwitchType != null ? SwitchType.GetHashCode() : 0);
            result = 29 * result + (SwitchReason != null ? SwitchReason.GetHashCode() : 0);
            return result;
        }

        #endregion
    }
}
