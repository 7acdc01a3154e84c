/*
 * Describes one order: its unit, type, date, study year, signer and the order that cancelled it,
 * if any. The displayed Number is Prefix followed by the stored NumberWithoutPrefix, and the
 * setter strips the prefix length back off. Because Prefix reads OrderType.Key, OrderType must be
 * assigned before Number is read or written.
 */
using System;
using System.Linq;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoOrderInfo : DtoIdentified
    {
        private string prefix = "";
        public long OuId { get; set; }
        public string Number 
        {
            get { return string.Format("{0}{1}", Prefix, NumberWithoutPrefix); }
            set
            {
                // Drops as many leading characters as Prefix is long. Example: Prefix AB and value
                // AB12 store 12. A value shorter than Prefix is stored whole. Null or empty stores
                // an empty string.
                if (!string.IsNullOrEmpty(value) && Prefix != null && value.Length >= Prefix.Length)
                {
                    NumberWithoutPrefix = value.Substring(Prefix.Length);
                    return;
                }
                NumberWithoutPrefix = !string.IsNullOrEmpty(value) ? value : string.Empty;
            } 
        }

        public OrderTypeEx OrderType { get; set; }

        public DateTime Date { get; set; }

        public string StudyYear { get; set; }

        public DtoOrderInfo CanceledBy { get; set; }

        public string OuName { get; set; }

        public string OuShortName { get; set; }

        public DtoSigner Signer { get; set; }

        public string NumberWithoutPrefix { get; set; }

        public string Prefix
        {
           get
            {
                // For the three arbitrary order kinds and the cancel-order kind, the prefix comes
                // from the stored field, which defaults to empty. For every other kind it comes
                // from OrderType.Prefix, and the set value is not read.
                return (new[] { Dictionaries.OrderType.ArbitraryOrder, Dictionaries.OrderType.ArbitraryStudentOrder,
                    Dictionaries.OrderType.ArbitraryWorkerOrder, Dictionaries.OrderType.OrderCancelOrder}.Contains(OrderType.Key) ? 
                    prefix : OrderType.Prefix);

            }
            set { prefix = value; }
        }

        public bool IsCanceled
        {
            get { return CanceledBy != null; }
        }
    }
}
