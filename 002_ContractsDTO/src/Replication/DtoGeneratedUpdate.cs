/*
 * Plain record of a generated replication update. Replica.SetGeneratedUpdateProperties copies each
 * of its seven properties into the matching Replica field, for example GeneratedForId into
 * GeneratedForAppServerId.
 */
namespace Contracts.DTO.Replication
{
    using System;

    [Serializable]
    public class DtoGeneratedUpdate
    {
        public long GeneratedForId { 
            get; set; 
        }

        public DateTime GenerationDate { 
            get; set; 
        }

        public int Generation { 
            get; set; 
        }

        public string GUID { 
            get; set; 
        }

        public string ReplyTo { 
            get; set; 
        }

        public long LastSequenceNumber { 
            get; set; 
        }

        public long GeneratedById { 
            get; set; 
        }
    }
}
