/*
 * Plain record of a received update. It shares GUID, Generation and LastSequenceNumber with the
 * generated record but holds ReceivedFrom, ReceivedBy, ReceiveDate and CreationDate instead.
 */
namespace Contracts.DTO.Replication
{
    using System;

    [Serializable]
    public class DtoReceivedUpdate
    {
        public string GUID { 
            get; set; 
        }

        public int Generation {
            get; set; 
        }

        public long ReceivedFrom {
            get; set; 
        }

        public DateTime ReceiveDate {
            get; set; 
        }

        public DateTime CreationDate { 
            get; set; 
        }

        public long LastSequenceNumber {
            get; set; 
        }

        public long ReceivedBy {
            get; set; 
        }
    }
}
