/*
 * Student order carrying a council decision date and protocol number, with value equality and
 * hashing defined over those two fields only.
 */
using System;

namespace Contracts.DTO.Orders
{
    /// <summary>
    /// Базовый класс с информацией о решении педагогического совета, обновленая версия
    /// </summary>
    [Serializable]
    public class DtoCouncilDecision : DtoStudentOrder
    {
        public DtoCouncilDecision(DateTime? decisionDate, string decisionNumber)
        {
            this.decisionDate = decisionDate;
            this.decisionNumber = decisionNumber;
        }

        public DtoCouncilDecision()
        {
        }

        /// <summary>
        /// Дата решения педагогического совета.
        /// </summary>
        public DateTime? DecisionDate
        {
            get
            {
                return decisionDate;
            }
            set
            {
                decisionDate = value;
            }
        }

        /// <summary>
        /// Номер протокола заседания педагогического совета.
        /// </summary>
        public string DecisionNumber
        {
            get
            {
                return decisionNumber;
            }
            set
            {
                decisionNumber = value;
            }
        }

        // Fields
        private DateTime? decisionDate;
        private string decisionNumber;

        /// <summary>
        /// Compares only the decision date and number; the id, order info and students from the
        /// base classes play no part, so two orders with the same decision are equal.
        /// </summary>
        public bool Equals(DtoCouncilDecision dtoCouncilDecision)
        {
            if (dtoCouncilDecision == null)
            {
                return false;
            }
            // The static object.Equals handles nulls, so two missing dates, or two null numbers,
            // count as equal.
            return Equals(decisionDate, dtoCouncilDecision.decisionDate)
                && Equals(decisionNumber, dtoCouncilDecision.decisionNumber);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The as-cast yields null for other types, which the typed overload turns into false,
            // while subclass instances still compare by these two fields.
            return Equals(obj as DtoCouncilDecision);
        }

        public override int GetHashCode()
        {
            // The hash is the date's hash plus 29 times the number's hash; a Nullable with no
            // value hashes to 0, so a null date with a null number gives 0.
            return decisionDate.GetHashCode() + 29 * (decisionNumber != null ? decisionNumber.GetHashCode() : 0);
        }
        
    }
}
