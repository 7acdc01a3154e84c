/*
 * Holds a medical insurance policy: number, series, issuing company, issue and expiry dates, and a
 * ReadOnly flag. The flag's setter is private, so only the six-argument constructor sets it, after
 * chaining to the five-argument one.
 */
using System;
using System.Text;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoMedicalInsurance
    {
        public DtoMedicalInsurance()
        {
        }

        public DtoMedicalInsurance(string number, string seria, string company, DateTime? dateOfIssue,
            DateTime? expiryDate, bool readOnly)
            : this(number, seria, company, dateOfIssue, expiryDate)
        {
            ReadOnly = readOnly;
        }

        public DtoMedicalInsurance(string number, string seria, string company, DateTime? dateOfIssue, DateTime? expiryDate)
        {
            Number = number;
            Seria = seria;
            Company = company;
            DateOfIssue = dateOfIssue;
            ExpiryDate = expiryDate;
        }

        public string Number { get; set; }

        public string Seria { get; set; }

        public string Company { get; set; }

        public DateTime? DateOfIssue { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public bool ReadOnly { get; private set; }

        /// <summary>
        /// Возвращает строку с информацией о документе
        /// </summary>
        /// <returns>строка с информацией о документе</returns>
        public override string ToString()
        {
            // Starts with "Company: Seria Number" and appends each date clause only when that date
            // is present. Dates use DateTime's default ToString for the current culture, so the
            // time of day is included. Example: Company C, Seria S, Number 1 and no dates give "C:
            // S 1".
            var sb = new StringBuilder();
            sb.AppendFormat("{2}: {0} {1}", Seria, Number, Company);
            if (DateOfIssue != null)
            {
                sb.AppendFormat(" выдан {0}", DateOfIssue);
            }
            if (ExpiryDate != null)
            {
                sb.AppendFormat(" действителен до {0}", ExpiryDate);
            }
            return sb.ToString();
        }
    }
}
