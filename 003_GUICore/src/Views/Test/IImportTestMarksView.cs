/*
 * Display contract for importing test marks: the presenter writes the instruction, column types,
 * data rows and per-mark error texts, and the view reports pasted text, column type choices and
 * the start of the import.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Contracts.DTO.MigrationMessages.Xml;

namespace GUI.Core.Views.Test
{
    public interface IImportTestMarksView
    {
        string Instruction { set; }
        IList<string> ColumnTypes { set; }
        DataTable Data { set; }
        IDictionary<XmlTestMark, string> Errors { set; }
        bool AllowImport { set; }

        event Action StartImport;
        event Action<string> TextInserted;
        event Action<int, string> ColumnTypeChanged;
    }
}
