/*
 * Drives the MUO selection combobox. Init fills it from the MUO service, and running the command
 * switches the context to the chosen MUO. Switching first closes every view and stops if any
 * refuses to close. It then reloads the OU combobox for the new MUO and reselects the current MUO.
 * Combobox must be assigned before Init or ReallyRun is called.
 */
#region

using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.Attributes;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Services;
using Spring.WinForms;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    public class MuoCommand : BaseCommand, IComboboxCommand
    {
        [IsNotNull]
        public IContextService ContextService { private get; set; }

        [IsNotNull]
        public IViewService ViewService { private get; set; }

        [IsNotNull]
        public IMuoService MuoService { private get; set; }


        public ComboBox Combobox { get; set; }


        protected override void ReallyRun()
        {
            if (!ViewService.CloseAllViews())
                // Если не удалось закрыть все формы...
                return;

            var selectedMuo = (Contracts.DTO.DtoMuo) this.Combobox.SelectedItem;
            ContextService.ChangeMuo(selectedMuo.Id);

            // The OU list depends on the selected MUO, so the OU command is found by name and
            // reinitialized.
            var ouCommand = (OuCommand) App.Instance.Commands["OuCommand"];
            KAssert.IsNotNull(ouCommand);
            ouCommand.Init();

            SetMuoComboBox();
        }


        private void SetMuoComboBox()
        {
            Combobox.SelectedItem = MuoService.GetCurrent();
        }


        public void Init()
        {
            try
            {
                // Items are ordered by IxmenexCode, and DropDownList style prevents free text
                // entry.
                var muos = MuoService.GetAll().OrderBy(muo => muo.IxmenexCode);
                Combobox.DropDownStyle = ComboBoxStyle.DropDownList;
                Combobox.Items.Clear();
                Combobox.Items.AddRange(muos.ToArray());
                Combobox.DisplayMember = "Text";
                var bitmap = new Bitmap(1, 1);
                // The width equals the widest item text measured in the combobox font, using a
                // graphics object over a 1x1 bitmap.
                Combobox.Width =
                    (int)muos.Max(t => Graphics.FromImage(bitmap).MeasureString(t.Text, Combobox.Font).Width);
                SetMuoComboBox();
            }
            catch (System.Net.Sockets.SocketException)
            {
                System.Windows.Forms.MessageBox.Show("Сервер КИАСУО недоступен", "КИАСУО",
                                                     System.Windows.Forms.MessageBoxButtons.OK,
                                                     System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
