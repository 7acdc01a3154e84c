/*
 * Prompt view holding a nullable DateTime that the presenter can preset or read.
 */
using System;

namespace GUI.Core.Views.AuditLogView
{
    public interface IDateQuestionView
    {
        DateTime? Date { get; set; }
    }
}
