/*
 * Signer of an order: a job title, a structured FIO and a staff-position id. Value equality and
 * the hash code use all three fields.
 */
using System;
using Contracts.DTO.Components;

namespace Contracts.DTO.Orders {
    [Serializable]
    public class DtoSigner : IEquatable<DtoSigner> {
        public string JobName { get; set; }

        public Fio Fio { get; set; }

        public long StavkaId { get; set; }

        public DtoSigner (string jobName, Fio fio) {
            JobName = jobName;
            Fio = fio;
        }

        /// <summary>
        /// A missing Fio gives an empty string, never null.
        /// </summary>
        public string ShortFio {
            get { return Fio == null ? string.Empty : Fio.ShortFio; }
        }

        public DtoSigner (long stavkaId, string jobName, Fio fio)
            : this (jobName, fio) {
            StavkaId = stavkaId;
        }

        public DtoSigner () { }

        /// <summary>
        /// Fio is compared through its own Equals, so two distinct Fio objects with the same
        /// contents can still match.
        /// </summary>
        public bool Equals (DtoSigner dtoSigner) {
            if (dtoSigner == null)
                return false;

            if (!Object.Equals (JobName, dtoSigner.JobName))
                return false;
            if (!Object.Equals (Fio, dtoSigner.Fio))
                return false;
            if (StavkaId != dtoSigner.StavkaId)
                return false;
            return true;
        }

        public override bool Equals (object obj) {
            if (ReferenceEquals (this, obj))
                return true;
            return Equals (obj as DtoSigner);
        }

        /// <summary>
        /// Same three fields as Equals, multiplier 29, nulls as 0; StavkaId is cut to its low 32
        /// bits.
        /// </summary>
        public override int GetHashCode () {
            int hash = (JobName != null ? JobName.GetHashCode () : 0);
            hash = 29 * hash + (Fio != null ? Fio.GetHashCode () : 0);
            hash = 29 * hash + (int)StavkaId;
            return hash;
        }
    }
}
