/*
 * Describes one form of control for a given SelfGovernmentType: free-text boss, form, organ and
 * props, plus an optional foundation date. IsEmpty treats the record as blank when both the form
 * and organ text are missing, and ToString builds on that test. Clear keeps the type and the
 * identity, so the same entry can be reused.
 */
namespace Contracts.DTO.OuPassport
{
    using System;

    using Contracts.DTO.Dictionaries;

    [Serializable]
    public class DtoOuControlForm : DtoIdentified
    {
        private string boss;

        private string controlForm;

        private string controlOrgan;

        private DateTime? foundationDate;

        private string props;

        private SelfGovernmentType selfGovernmentType;

        /// <summary>
        /// Starts a blank form for the type. Every text field and the date are null, so IsEmpty is
        /// true.
        /// </summary>
        public DtoOuControlForm(SelfGovernmentType selfGovernmentType)
        {
            this.selfGovernmentType = selfGovernmentType;
        }

        public DtoOuControlForm(string boss, string controlForm, string controlOrgan, DateTime? foundationDate, string props, SelfGovernmentType selfGovernmentType)
        {
            this.boss = boss;
            this.controlForm = controlForm;
            this.controlOrgan = controlOrgan;
            this.foundationDate = foundationDate;
            this.props = props;
            this.selfGovernmentType = selfGovernmentType;
        }

        public bool IsEmpty
        {
            get
            {
                // Boss, Props and FoundationDate are ignored here, so a record holding only a boss
                // name still counts as empty.
                return string.IsNullOrEmpty(this.controlForm) && string.IsNullOrEmpty(this.controlOrgan);
            }
        }

        public string Boss
        {
            get
            {
                return this.boss;
            }

            set
            {
                this.boss = value;
            }
        }

        public string ControlForm
        {
            get
            {
                return this.controlForm;
            }

            set
            {
                this.controlForm = value;
            }
        }

        public string ControlOrgan
        {
            get
            {
                return this.controlOrgan;
            }

            set
            {
                this.controlOrgan = value;
            }
        }

        public DateTime? FoundationDate
        {
            get
            {
                return this.foundationDate;
            }

            set
            {
                this.foundationDate = value;
            }
        }

        public string Props
        {
            get
            {
                return this.props;
            }

            set
            {
                this.props = value;
            }
        }

        public SelfGovernmentType SelfGovernmentType
        {
            get
            {
                return this.selfGovernmentType;
            }

            set
            {
                this.selfGovernmentType = value;
            }
        }

        public override string ToString()
        {
            // Empty records give an empty string rather than bare separators. Example: form "A",
            // organ "B", boss null and date null give "A, B, , ", because string.Format writes
            // null arguments as empty text.
            if (!this.IsEmpty)
            {
                return string.Format("{0}, {1}, {2}, {3}", this.ControlForm, this.ControlOrgan, this.Boss, this.FoundationDate);
            }

            return string.Empty;
        }

        public void Clear()
        {
            // Resets through the setters to empty strings rather than null. SelfGovernmentType and
            // the inherited Id are left untouched, and afterwards IsEmpty is true.
            this.Boss = string.Empty;
            this.ControlForm = string.Empty;
            this.ControlOrgan = string.Empty;
            this.Props = string.Empty;
            this.FoundationDate = null;
        }
    }
}
