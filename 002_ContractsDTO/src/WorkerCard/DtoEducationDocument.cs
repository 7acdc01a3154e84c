/*
 * Describes one education document of a worker: where they studied, the graduation year,
 * qualification, specialization, document type, number and series. Each property reads or writes
 * its private field without any validation. The id comes from DtoIdentified.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoEducationDocument : DtoIdentified
    {
        private string studiedIn;
        /// <summary>
        /// A plain int with no range check; an unset year stays 0.
        /// </summary>
        private int graduateYear;
        private string qualification;
        private string specialization;
        private EducationDocType educationDocType;
        private string documentNumber;
        /// <summary>
        /// Series and number are separate free-text strings, and either one may be null.
        /// </summary>
        private string documentSeria;

        public string StudiedIn
        {
            get { return studiedIn; }
            set { studiedIn = value; }
        }

        public int GraduateYear
        {
            get { return graduateYear; }
            set { graduateYear = value; }
        }

        public string Qualification
        {
            get { return qualification; }
            set { qualification = value; }
        }

        public string Specialization
        {
            get { return specialization; }
            set { specialization = value; }
        }

        public EducationDocType EducationDocType
        {
            get { return educationDocType; }
            set { educationDocType = value; }
        }

        public string DocumentNumber
        {
            get { return documentNumber; }
            set { documentNumber = value; }
        }

        public string DocumentSeria
        {
            get { return documentSeria; }
            set { documentSeria = value; }
        }
    }
}
