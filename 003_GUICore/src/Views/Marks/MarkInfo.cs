/*
 * Holds a lesson's id, type and name together with a school class's id and name.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Marks
{
    public class MarkInfo
    {
        public Int64 LessonId { get; set; }
        public Int64 SchoolClassId { get; set; }
        public LessonType LessonType { get; set; }
        public String LessonName { get; set; }
        public String SchoolClassName { get; set; }
       
    }
}
