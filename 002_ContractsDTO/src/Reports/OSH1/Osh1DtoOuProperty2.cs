/*
 * Data and text pair; the only constructor requires both values, so the type cannot be created
 * empty.
 */
using System;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class Osh1DtoOuProperty2
    {
        public string Data { get; set; }
        public string Text { get; set; }

        public Osh1DtoOuProperty2(string data, string text)
        {
            Data = data;
            Text = text;
        }
    }
}
