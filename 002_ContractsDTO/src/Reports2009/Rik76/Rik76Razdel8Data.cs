/*
 * Holds two counts for section 8 of the Rik76 report and sums them over a sequence into a new
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.Reports;

namespace Contracts.DTO.Reports2009.Rik76
{
    [Serializable]
    public class Rik76Razdel8Data : ISummarable<Rik76Razdel8Data>
    {
        public int SelfGovernment { get; set; }
        public int PopSovet { get; set; }

         public Rik76Razdel8Data Sum(IEnumerable<Rik76Razdel8Data> x)
        {
             // No text or row number is carried, so an empty sequence simply gives two zeros.
             return new Rik76Razdel8Data()
                        {
                            PopSovet = x.Sum(t => t.PopSovet),
                            SelfGovernment = x.Sum(t => t.SelfGovernment),
                        };
        }
    }
}
