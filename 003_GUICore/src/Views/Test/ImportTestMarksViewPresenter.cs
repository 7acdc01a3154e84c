/*
 * Lets the user paste tab-separated marks, assign a type to each pasted column and import the
 * marks for one test and subject. ReallyLoadDocument stores the test and subject and resets the
 * view. Each paste is parsed into a DataTable whose columns get placeholder names. Choosing a
 * column type renames that column, and import stays disabled until every name in
 * ImportMarksColumnNames.ColumnTypes is used. The import sends the table to TestService and shows
 * any returned errors or closes the form.
 */
using System;
using System.Linq;
using Contracts.DTO.MigrationMessages.Xml;
using GUI.Core.Documents;
using System.Collections.Generic;
using System.Data;
using Contracts.DTO.Test;
using Contracts.Services;
using Contracts.Utils;

namespace GUI.Core.Views.Test
{
    public class ImportTestMarksViewPresenter : Document
    {
        public ITestService TestService { private get; set; }

        public const string InstructionAfterShow =
            "Вставьте текстовые данные с разделителем табуляция, например, из Excel. Чтобы вставить данные из буфера обмена: нажмите Shift+Insert или Ctrl+V";

        public const string InstructionAfterInsert = "Задайте соответствующий тип для каждого столбца с помощью контекстного меню";
        public const string InstructionAfterErrors = "Обнаружены ошибки - исправьте их и снова нажмите 'Импорт'";

        private readonly IImportTestMarksView view;
        private DtoTestSubject testSubjectInfo;
        private DataTable table;

        public ImportTestMarksViewPresenter(IImportTestMarksView view)
        {
            this.view = view;
            view.TextInserted += view_TextInserted;
            view.ColumnTypeChanged += view_ColumnTypeChanged;
            view.StartImport += view_StartImport;
        }

        private void view_StartImport()
        {
            // Needs ReallyLoadDocument to have set testSubjectInfo and a paste to have built the
            // table. Column names in the table tell the service which type each column holds.
            var errors = TestService.ImportMarks(testSubjectInfo.TestId, testSubjectInfo.SubjectId, table);
            // Errors stay on screen so the user can fix them and import again; with none, the view
            // is cast to a WinForms Control so its form can be closed.
            if (errors.Count > 0)
            {
                view.Errors = errors;
                view.Instruction = InstructionAfterErrors;
            }
            else
                ((System.Windows.Forms.Control) view).FindForm().Close();
        }

        private void view_TextInserted(string obj)
        {
            table = TestMarksDataParser.Parse(obj);
            view.Data = table;
            view.AllowImport = AllowImport();
            view.Instruction = InstructionAfterInsert;
        }

        private void view_ColumnTypeChanged(int columnNumber, string columnType)
        {
            // Column names in a DataTable must be unique, so any other column already holding this
            // type is first reset to its placeholder name. This makes picking a type act as a move
            // from the old column to the new one.
            for (int i = 0; i < table.Columns.Count; i++)
            {
                if (table.Columns[i].ColumnName == columnType && i != columnNumber)
                {
                    table.Columns[i].ColumnName = "данные" + i;
                    break;
                }
            }
            table.Columns[columnNumber].ColumnName = columnType;
            view.AllowImport = AllowImport();
        }

        private bool AllowImport()
        {
            // Extra columns left with placeholder names do not block import. For example, with
            // types {A, B} and columns A, данные1, B, no types are missing and import is allowed.
            return GetFreeColumnTypes().Count() == 0;
        }

        private IList<string> GetFreeColumnTypes()
        {
            var existingColumTypes = new List<string>();
            foreach (DataColumn column in table.Columns)
            {
                existingColumTypes.Add(column.ColumnName);
            }
            return ImportMarksColumnNames.ColumnTypes.Except(existingColumTypes).ToList();
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The document must be loaded with a DtoTestSubject.
            KAssert.IsNotNull(obj);
            testSubjectInfo = obj as DtoTestSubject;
            KAssert.IsNotNull(testSubjectInfo);

            view.ColumnTypes = ImportMarksColumnNames.ColumnTypes;
            view.AllowImport = false;
            view.Instruction = InstructionAfterShow;
        }

        public override string Title
        {
            get { return "Импорт оценок"; }
        }
    }

    public class TestMarksDataParser
    {
        public static DataTable Parse(string data)
        {
            var table = new DataTable("Marks");
            var lines = data.Split('\n');
            // The number of columns is taken from the first line's tab-separated fields only.
            for (int i = 0; i < lines[0].Trim('\r', ' ').Split('\t').Length; i++)
            {
                table.Columns.Add("данные" + i);
            }

            foreach (var line in lines)
            {
                var cleanLine = line.Trim('\r', ' ');
                // Blank lines, such as the trailing newline that spreadsheet copies usually end
                // with, add no row.
                if (!string.IsNullOrEmpty(cleanLine))
                {
                    var columns = cleanLine.Split('\t');
                    table.Rows.Add(columns);
                }
            }
            return table;
        }
    }
}
