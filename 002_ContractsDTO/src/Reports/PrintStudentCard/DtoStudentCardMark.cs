/*
 * Subject name paired with its list of marks as text, for a printed student card.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.Reports.PrintStudentCard
{
    [Serializable]
    public class DtoStudentCardMark
    {
        public string Subject { get; set; }

        public IList<string> Marks { get; set; } 
    }
}
