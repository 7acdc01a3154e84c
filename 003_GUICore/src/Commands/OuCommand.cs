/*
 * Drives the OU selection combobox. Init loads the OUs available on this server, and ReallyRun
 * makes the chosen one current. The MUO command and the new-OU command call Init to reload the
 * list after their own changes.
 */
#region

using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Services.RefreshFilters;
using Spring.WinForms;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    public class OuCommand : BaseCommand, IComboboxCommand
    {
        [IsNotNull]
        public IContextService ContextService { private get; set; }

        [IsNotNull]
        public IViewService ViewService { private get; set; }

        [IsNotNull]
        public IOuService OuService { private get; set; }


        public ComboBox Combobox { get; set; }


        protected override void ReallyRun()
        {
            // The switch happens only when every view closes. Afterwards the selection is reset to
            // the server's current OU and all documents refresh.
            if (ViewService.CloseAllViews())
            {
                // Если удалось закрыть все формы...
                var selectedOu = (DtoOu)Combobox.SelectedItem;
                ContextService.ChangeOu(selectedOu.Id);
                this.SetOuComboBox();
                ViewService.RefreshByFilters(new CustomRefreshFilter(_ => true));
            }
        }


        private void SetOuComboBox()
        {
            Combobox.SelectedItem = OuService.GetCurrent();
        }


        public void Init()
        {
            try
            {
                // An OU server lists its group OUs; any other server type lists the OUs of the
                // current region.
                var list = ContextService.ServerType == ApplicationServerType.Ou
                               ? OuService.GetGroupOus()
                               : OuService.GetCurrentRegionOus();
                Combobox.DropDownStyle = ComboBoxStyle.DropDownList;
                Combobox.Items.Clear();
                Combobox.Items.AddRange(list.OrderBy(ou => ou.IxmenexCode).ToArray());
                Combobox.DisplayMember = "Text";
                var bitmap = new Bitmap(1, 1);
                // The width fits the widest OU text. An empty list falls back to 100 pixels, since
                // Max throws when there are no items.
                Combobox.Width =
                    list.Any()
                        ? (int)list.Max(t => Graphics.FromImage(bitmap).MeasureString(t.Text, Combobox.Font).Width)
                        : 100;

                this.SetOuComboBox();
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
