/*
 * Serializable holder for an order's free-text info, number and date used in migration data.
 */
using System;

namespace Contracts.DTO.Migration
{
    [Serializable]
    public class DtoMigrationOrderInfo 
    {
        public string Info { get; set; }

        public string Number { get; set; }

        public DateTime Date { get; set; }
    }
}
