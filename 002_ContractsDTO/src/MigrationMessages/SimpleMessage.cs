/*
 * Message types that carry a text message and a description, with a subclass adding two numeric
 * identifiers and a marks string. Each has a parameterless constructor, so an instance can be
 * created empty and filled through its setters.
 */
using System;

namespace Contracts.DTO.MigrationMessages
{
    [Serializable]
    public class SimpleMessage
    {
        public string Message { get; set; }
        public string Description { get; set; }

        public SimpleMessage(string message, string description)
        {
            Message = message;
            Description = description;
        }

        public SimpleMessage()
        {
        }
    }

    [Serializable]
    public class TestMarksMessage : SimpleMessage
    {
        public long TestId { get; set; }
        public long SubjectId { get; set; }

        public string XmlMarks { get; set; }

        public TestMarksMessage()
        {
        }

        /// <summary>
        /// TestId and SubjectId are not set here and stay 0 until assigned.
        /// </summary>
        public TestMarksMessage(string message, string description, string xmlMarks) : base(message, description) 
        {
            XmlMarks = xmlMarks;
        }
    }
}
