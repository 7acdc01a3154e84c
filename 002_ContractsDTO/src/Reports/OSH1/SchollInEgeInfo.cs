/*
 * Read-only pairing of an organisation with an array of counts; the array reference is kept as
 * passed, so later changes made through it show here.
 */
using System;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class SchollInEgeInfo
    {
        private readonly DtoOu ou;
        private readonly int[] countArray;

        public SchollInEgeInfo(DtoOu ou,int[] cnt)
        {
            this.ou = ou;
            countArray = cnt;
        }

        public DtoOu Ou { get { return ou; } }

        public int[] CountArray { get { return countArray; } }
    }
}
