/*
 * Search result that wraps an existing DtoWorker and exposes its identity, name and tabel number
 * alongside a separately stored birth date.
 */
using System;
using Contracts.DTO.Components;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoFindWorker : DtoIdentified
    {
        public DateTime? BirthDate { get; set; }

        private DtoWorker DtoWorker { get; set; }

        /// <summary>
        /// An alias for the inherited Id, which the constructor copies from the worker.
        /// </summary>
        public long WorkerId
        {
            get
            {
                return Id;
            }
            set
            {
                Id = value;
            }
        }

        /// <summary>
        /// Reads and writes go straight to the wrapped worker, so setting Fio here changes that
        /// DtoWorker object too. TabelNumber works the same way.
        /// </summary>
        public Fio Fio
        {
            get
            {
                return DtoWorker.Fio;
            }
            set
            {
                DtoWorker.Fio = value;
            }
        }

        public string TabelNumber
        {
            get
            {
                return DtoWorker.TabelNumber;
            }
            set
            {
                DtoWorker.TabelNumber = value;
            }
        }

        /// <summary>
        /// dtoWorker must not be null: base(dtoWorker.Id) dereferences it before the body runs.
        /// </summary>
        public DtoFindWorker(DateTime? birthDate, DtoWorker dtoWorker) : base(dtoWorker.Id)
        {
            BirthDate = birthDate;
            DtoWorker = dtoWorker;
        }
    }
}
