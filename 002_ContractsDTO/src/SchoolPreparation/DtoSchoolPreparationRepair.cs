/*
 * Records one repair work item for school preparation: its name and type, optional start and end
 * dates, funding from three sources, and the total spent. Every value is stored exactly as set,
 * and no member checks dates or adds up amounts.
 */
namespace Contracts.DTO.SchoolPreparation
{
    using System;

    using Contracts.DTO.Dictionaries;

    [Serializable]
    public class DtoSchoolPreparationRepair : DtoIdentified
    {
        /// <summary>
        /// Полное наименование Ремонтные работыя
        /// </summary>
        private SchoolPreparationName schoolPreparationName;

        /// <summary>
        /// Вид работы
        /// </summary>
        private string schoolPreparationType;

        /// <summary>
        /// Дата начала ремонта
        /// </summary>
        private DateTime? beginDate;

        /// <summary>
        /// Дата окончания ремонта
        /// </summary>
        private DateTime? endDate;

        /// <summary>
        /// Выделено средств МУО, рублей.
        /// </summary>
        private double muoFinance;

        /// <summary>
        /// Выделено средств региона, рублей
        /// </summary>
        private double regionFinance;

        /// <summary>
        /// Выделено средств из других источников, рублей
        /// </summary>
        private double otherFinance;

        /// <summary>
        /// Всего затрачено на ремонт, рублей
        /// </summary>
        private double totalSpent;

        /// <summary>
        /// Kept apart from the inherited Id and set only through its property; nothing here checks
        /// it against other records.
        /// </summary>
        private long schoolPreparationId;

        public long SchoolPreparationId
        {
            get
            {
                return this.schoolPreparationId;
            }

            set
            {
                this.schoolPreparationId = value;
            }
        }

        /// <summary>
        /// Both dates are nullable. Nothing requires either to be set or BeginDate to come before
        /// EndDate.
        /// </summary>
        public DateTime? BeginDate
        {
            get
            {
                return this.beginDate;
            }

            set
            {
                this.beginDate = value;
            }
        }

        public DateTime? EndDate
        {
            get
            {
                return this.endDate;
            }

            set
            {
                this.endDate = value;
            }
        }

        public SchoolPreparationName SchoolPreparationName
        {
            get
            {
                return this.schoolPreparationName;
            }

            set
            {
                this.schoolPreparationName = value;
            }
        }

        public string SchoolPreparationType
        {
            get
            {
                return this.schoolPreparationType;
            }

            set
            {
                this.schoolPreparationType = value;
            }
        }

        /// <summary>
        /// The funding amounts are doubles with no range check, so negative or fractional values
        /// are accepted as given.
        /// </summary>
        public double MuoFinance
        {
            get
            {
                return this.muoFinance;
            }

            set
            {
                this.muoFinance = value;
            }
        }

        public double RegionFinance
        {
            get
            {
                return this.regionFinance;
            }

            set
            {
                this.regionFinance = value;
            }
        }

        /// <summary>
        /// Stored on its own rather than derived from MuoFinance, RegionFinance and OtherFinance,
        /// so it can differ from their sum. For example, 100 + 50 + 0 allocated may sit beside 120
        /// spent.
        /// </summary>
        public double TotalSpent
        {
            get
            {
                return this.totalSpent;
            }

            set
            {
                this.totalSpent = value;
            }
        }

        public double OtherFinance
        {
            get
            {
                return this.otherFinance;
            }

            set
            {
                this.otherFinance = value;
            }
        }
    }
}
