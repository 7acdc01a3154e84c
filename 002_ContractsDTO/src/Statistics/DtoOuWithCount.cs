/*
 * Pairs an Id, IxmenexCode and name with a student count in a plain record.
 */
namespace Contracts.DTO.Statistics
{
    using System;

    [Serializable]
    public class DtoOuWithCount
    {
        public long Id { get; set; }

        public string IxmenexCode { get; set; }

        public string Name { get; set; }
        
        public long StudentCount { get; set; }
    }
}
