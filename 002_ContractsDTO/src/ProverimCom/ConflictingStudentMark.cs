using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.ProverimCom
{
    /// <summary>
    /// A student's mark from ProverimCom that differs from the mark he already has in that lesson
    /// and period; Import marks it to replace the one he has.
    /// </summary>
    [Serializable]
    public class ConflictingStudentMark
    {
        public long StudentId { get; set; }
        public long LessonId { get; set; }
        public StandardMarkType MarkType { get; set; }
        public MarkValue OldValue { get; set; }
        public MarkValue NewValue { get; set; }
        public bool Import { get; set; }

        public string StudentText { get; set; }
        public string LessonText { get; set; }
        public string MarkTypeText { get; set; }
        public string OldValueText { get { return OldValue.ToStringValue(); } }
        public string NewValueText { get { return NewValue.ToStringValue(); } }
    }
}
