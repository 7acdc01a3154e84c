/*
 * One worker's line in a bonus order: FIO, personnel number, department, position and amount. The
 * worker id is kept in the inherited Id, and the display text is the long form of the FIO.
 */
using System;

using Contracts.DTO.Components;

namespace Contracts.DTO.Orders {
    [Serializable]
    public class DtoWorkerBonusSum : DtoIdentified, IDtoWorkerForOrder {
        private double sum;
        /// <summary>
        /// Alias for the inherited Id, so both always hold the same value.
        /// </summary>
        public long WorkerId { get { return Id; } set { Id = value; } }

        public DtoWorkerBonusSum() {

        }

        /// <summary>
        /// FIO, personnel number and id come from the worker, while department and position are
        /// taken from the arguments rather than from the worker.
        /// </summary>
        public DtoWorkerBonusSum (DtoWorker worker, string department, string position, double sum) {
            fio = worker.Fio;
            this.department = department;
            this.position = position;
            this.sum = sum;
            tabelNumber = worker.TabelNumber;
            Id = worker.Id;
        }

        private string position;
        public string Position
        {
            get { return position; }
            set { position = value; }
        }

        private string department;
        public string Department
        {
            get { return department; }
            set { department = value; }
        }

        private Fio fio;
        public Fio Fio {
            get { return fio; }
            set { fio = value; }
        }

        private string tabelNumber;
        public string TabelNumber {
            get { return tabelNumber; }
            set { tabelNumber = value; }
        }

        public double Sum {
            get { return sum; }
            set { sum = value; }
        }

        /// <summary>
        /// A missing FIO gives an empty string, never null.
        /// </summary>
        public string Text {
            get { return fio == null ? string.Empty : fio.LongFio; }
        }
    }
}
