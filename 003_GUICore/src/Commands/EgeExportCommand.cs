/*
 * Exports exam data in three stages. The user picks a text file of exam days, the test service
 * turns those days into export data, and the user then picks a folder where three CSV files are
 * written. Cancelling either dialog ends the command. Reading and saving errors are shown in
 * message boxes instead of propagating.
 */
#region

using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Contracts.Attributes;
using Contracts.DTO.Test;
using Contracts.Services;
using Spring.WinForms.Commands;


#endregion

namespace GUI.Core.Commands
{
    public class EgeExportCommand : BaseCommand
    {
        [IsNotNull]
        public ITestService TestService { private get; set; }


        /// <summary>
        /// Replaces the command caption with a fixed Russian label.
        /// </summary>
        public override string Text
        {
            get { return "Экспорт в ЕГЭ"; }
        }


        protected override void ReallyRun()
        {
            DtoEgeExamDay[] days;
            using (var dlgDays = new OpenFileDialog {FileName = "ExamDays.txt", Title = "Укажите файл со списком дней экзаменов"
                                                      })
            {
                if (dlgDays.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    // A non-numeric subject code makes int.Parse throw FormatException. Other
                    // failures, such as a line with no space, fall through to the general handler.
                    days = ReadDaysFromFile(dlgDays.FileName);
                }
                catch (FormatException)
                {
                    MessageBox.Show("Неверный формат файла");
                    return;
                }
                catch (Exception x)
                {
                    MessageBox.Show("Ошибка чтения файла: " + x.Message);
                    return;
                }
            }

            // The data is built before the folder is chosen, so cancelling the folder dialog
            // throws it away.
            var csv = TestService.MakeEgeData(days);

            using (var dlg = new FolderBrowserDialog {Description = "Укажите папку для сохранения файлов."
                                                      })
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    SaveCsv(dlg.SelectedPath, csv);
                    MessageBox.Show("Экспорт успешно завершен в папку " + dlg.SelectedPath);
                }
                catch (Exception x)
                {
                    MessageBox.Show("Ошибка сохранения: " + x.Message);
                    return;
                }
            }
        }


        /// <summary>
        /// Writes each of the three CSV strings to its own fixed file name in Windows-1251
        /// encoding, overwriting any file already there.
        /// </summary>
        private static void SaveCsv(string selectedPath, DtoEgeExportData csv)
        {
            string fn1 = Path.Combine(selectedPath, "24_Participants.cs_");
            File.WriteAllText(fn1, csv.ParticipantsCsv, Encoding.GetEncoding(1251));

            string fn2 = Path.Combine(selectedPath, "24_ParticipantsExams.cs_");
            File.WriteAllText(fn2, csv.ParticipantsExamsCsv, Encoding.GetEncoding(1251));

            string fn3 = Path.Combine(selectedPath, "24_Schools.cs_");
            File.WriteAllText(fn3, csv.SchoolsCsv, Encoding.GetEncoding(1251));
        }


        /// <summary>
        /// Each line is split at a space into at most two parts, so "A1 12" gives Code "A1" and
        /// EgeSubjectCode 12.
        /// </summary>
        private static DtoEgeExamDay[] ReadDaysFromFile(string fileName)
        {
            return File.ReadAllLines(fileName)
                .Select(l => l.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries))
                .Select(
                    l =>
                    new DtoEgeExamDay {Code = l[0], EgeSubjectCode = int.Parse(l[1])}).ToArray();
        }
    }
}
