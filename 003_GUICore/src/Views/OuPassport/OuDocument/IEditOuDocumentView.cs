/*
 * Editable-document view with GivenBy, SeriaDoc and NumberDoc strings and a nullable BeginDate and
 * EndDate.
 */
using System;
using GUI.Core.Documents;

namespace GUI.Core.Views.OuPassport.OuDocument
{
    public interface IEditOuDocumentView :  IEditableDocumentView
    {
        string GivenBy { get; set; }
        string SeriaDoc { get; set; }
        string NumberDoc { get; set; }
        DateTime? BeginDate { get; set; }
        DateTime? EndDate { get; set; }
    }
}
