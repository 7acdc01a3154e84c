/*
 * Holds one employment rate record of a worker card: dates, contract data, salary amounts, rate
 * percent, the job and its classification attributes, plus editing and validation flags. A new
 * instance starts with zero amounts in both money fields and trial-period validation switched on.
 * Equality checks the business fields one after another and hashes exactly those fields.
 * IsEditable, WorkingStartDateCheck, WorkingStartDateLimit and the base identifier take no part,
 * so two records that differ only there are equal.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoStavka : DtoIdentified
    {
        public DtoStavka()
        {
            // A fresh record therefore has non-null amounts, each built from two zero arguments.
            Money = new Money(0, 0);
            ExtraMoney = new Money(0, 0);
            // Trial-period validation stays on unless a caller turns it off.
            ValidateTrialPeriod = true;
        }

        /// <summary>
        /// Проверять дату приема на работу, если в искл.случае, то дата приема не должна быть раньше приказа
        /// </summary>
        public bool WorkingStartDateCheck { get; set; }

        public DateTime WorkingStartDateLimit { get; set; }

        /// <summary>
        /// Можно ли редактрировать данные - Истина для нового сотрудника и текущей записи
        /// Ложь - для записей из истории (приказов)
        /// </summary>
        public bool IsFullyEditable { get; set; }

        public bool IsEditable { get; set; }

        public DateTime? WorkingStartDate { get; set; }

        public DateTime? WorkingEndDate { get; set; }

        public DateTime? ContractDate { get; set; }

        public string ContractNumber { get; set; }

        public string TrialPeriod { get; set; }

        public Money ExtraMoney { get; set; }

        /// <summary>
        /// Оклад
        /// </summary>
        public Money Money { get; set; }

        public double StavkaPercent { get; set; }

        public DtoJob Job { get; set; }

        public JobTypeEx JobType { get; set; }

        public JobCharacter JobCharacter { get; set; }

        public QualificationType Qualification { get; set; }

        /// <summary>
        /// Разряд
        /// </summary>
        public WorkerRating Rating { get; set; }

        public string Department { get; set; }

        public string JobPosition
        {
            get
            {
                // A record with no job shows an empty string. A record whose job has a null
                // Position returns null.
                if (Job == null)
                {
                    return string.Empty;
                }

                return Job.Position;
            }
        }

        public bool ValidateTrialPeriod { get; set; }

        #region Equals

        public static bool operator !=(DtoStavka dtoStavka1, DtoStavka dtoStavka2)
        {
            // Both operators route through static object.Equals, which settles the null cases
            // itself and otherwise calls Equals(object).
            return !Equals(dtoStavka1, dtoStavka2);
        }

        public static bool operator ==(DtoStavka dtoStavka1, DtoStavka dtoStavka2)
        {
            return Equals(dtoStavka1, dtoStavka2);
        }

        public bool Equals(DtoStavka dtoStavka)
        {
            // This null test goes through operator ==, which calls object.Equals(dtoStavka, null).
            // That call returns false for a non-null argument without re-entering this method, so
            // no recursion occurs.
            if (dtoStavka == null)
            {
                return false;
            }

            // Если отличается хоть одно значение - ставка разная.
            if (!Equals(this.Department, dtoStavka.Department))
            {
                return false;
            }

            // The two-argument Equals here is static object.Equals, so Job is compared through
            // DtoJob.Equals: the base comparison, Position and JobGroup.
            if (!Equals(this.Job, dtoStavka.Job))
            {
                return false;
            }

            if (!Equals(this.Rating, dtoStavka.Rating))
            {
                return false;
            }

            if (!Equals(this.Qualification, dtoStavka.Qualification))
            {
                return false;
            }

            if (!Equals(this.JobCharacter, dtoStavka.JobCharacter))
            {
                return false;
            }

            if (!Equals(this.JobType, dtoStavka.JobType))
            {
                return false;
            }

            // This is an exact double comparison, so 0.5 and 0.5000001 count as different rates.
            if (this.StavkaPercent != dtoStavka.StavkaPercent)
            {
                return false;
            }

            if (!Equals(this.Money, dtoStavka.Money))
            {
                return false;
            }

            if (!Equals(this.ExtraMoney, dtoStavka.ExtraMoney))
            {
                return false;
            }

            if (!Equals(this.TrialPeriod, dtoStavka.TrialPeriod))
            {
                return false;
            }

            if (!Equals(this.ContractNumber, dtoStavka.ContractNumber))
            {
                return false;
            }

            // Nullable dates are equal when both are empty or both hold the same value.
            if (!Equals(this.ContractDate, dtoStavka.ContractDate))
            {
                return false;
            }

            if (!Equals(this.WorkingStartDate, dtoStavka.WorkingStartDate))
            {
                return false;
            }

            if (!Equals(this.WorkingEndDate, dtoStavka.WorkingEndDate))
            {
                return false;
            }

            // The editing and validation flags count as data here. A history copy and a current
            // copy with the same values but different IsFullyEditable therefore differ.
            if (!Equals(this.IsFullyEditable, dtoStavka.IsFullyEditable))
            {
                return false;
            }

            if (!Equals(this.ValidateTrialPeriod, dtoStavka.ValidateTrialPeriod))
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

            // Any object that is not a DtoStavka becomes null through the as cast and yields
            // false. Instances of derived types are accepted.
            return Equals(obj as DtoStavka);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash starts from Department. For each further field, in the same order as
                // Equals, it multiplies by 29 and adds that field's hash, using 0 for null
                // references; unchecked lets the sum wrap. Example with Department null and a Job
                // hash of 7: 29 * 0 + 7 = 7.
                int result = Department != null ? Department.GetHashCode() : 0;
                result = 29 * result + (Job != null ? Job.GetHashCode() : 0);
                result = 29 * result + (Rating != null ? Rating.GetHashCode() : 0);
                result = 29 * result + (Qualification != null ? Qualification.GetHashCode() : 0);
                result = 29 * result + (JobCharacter != null ? JobCharacter.GetHashCode() : 0);
                result = 29 * result + (JobType != null ? JobType.GetHashCode() : 0);
                result = 29 * result + StavkaPercent.GetHashCode();
                result = 29 * result + (Money != null ? Money.GetHashCode() : 0);
                result = 29 * result + (ExtraMoney != null ? ExtraMoney.GetHashCode() : 0);
                result = 29 * result + (TrialPeriod != null ? TrialPeriod.GetHashCode() : 0);
                result = 29 * result + (ContractNumber != null ? ContractNumber.GetHashCode() : 0);
                // Nullable GetHashCode returns 0 when the value is empty, so these lines need no
                // null check.
                result = 29 * result + ContractDate.GetHashCode();
                result = 29 * result + WorkingStartDate.GetHashCode();
                result = 29 * result + WorkingEndDate.GetHashCode();
                result = 29 * result + IsFullyEditable.GetHashCode();
                result = 29 * result + ValidateTrialPeriod.GetHashCode();
                return result;
            }
        }

        #endregion
    }
}
