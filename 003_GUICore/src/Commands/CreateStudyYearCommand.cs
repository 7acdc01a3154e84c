/*
 * Creates the study year that follows the last existing one, sends it out by migration once the
 * user confirms, and then reports success.
 */
#region

using System.Windows.Forms;
using Contracts;
using Contracts.Attributes;
using Contracts.Services;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.Disable)]
    public class CreateStudyYearCommand : BaseCommand
    {
        [IsNotNull]
        public IDictionaryService DictionaryService { private get; set; }


        protected override void ReallyRun()
        {
            var prevYearNumber = DictionaryService.GetLastExistingYearNumber();
            // The label spans the new year and the one after it: if the last year number is N, it
            // reads "N+1/N+2" and year N+1 is created.
            var newYearLabel = string.Format("{0}/{1}", prevYearNumber + 1, prevYearNumber + 2);
            var question = string.Format("Создать учебный год {0} и разослать миграцией ?", newYearLabel);
            // Cancel (Button2) is the default button, so only an explicit OK creates the year.
            var res = MessageBox.Show(question, "КИАСУО",
                                      MessageBoxButtons.OKCancel,
                                      MessageBoxIcon.Asterisk,
                                      MessageBoxDefaultButton.Button2);
            if (res == DialogResult.OK)
            {
                DictionaryService.CreateNewStudyYear(prevYearNumber + 1);
                string message = string.Format("Учебный год {0} успешно создан", newYearLabel);
                MessageBox.Show(message, "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
