/*
 * Builds the MUO passport's main page as a scrolling column of caption-and-control rows, one every
 * 28 pixels, and exposes each box's text for MuoMainViewPresenter, created last in the
 * constructor. Each text field is bound to the error provider under its property name and fires
 * validation on every edit. The address is a different control, handed to the presenter through
 * its IAdvancedTextBox interface rather than as a string, with no binding and no change hook. The
 * order of the calls in the constructor is the order of the rows on the page.
 */
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.MuoPassport.MuoMain
{
    /// <summary>
    /// The MUO passport's main page: a labelled box for each field, the address in an advanced
    /// text box edited through its dialog.
    /// </summary>
    public class MuoMainView : EditableDocumentView, IMuoMainView
    {
        private readonly TextBox muoName, bossJobName, bossFio, bossPhone, bossEmail, assistentFio, assistentJobName,
                                 assistentPhone, kuratorFio, okato, okfs, okogu, okpo, responsibleFio;
        private readonly AdvancedTextBox address = new AdvancedTextBox { Width = 350 };
        /// <summary>
        /// The top of the next row; it starts at 10 and each row adds 28, so the fifteenth and last
        /// row, Okpo, sits at 10 + 14 × 28 = 402.
        /// </summary>
        private int top = 10;

        public MuoMainView()
        {
            // The rows can run past the visible height, so the page scrolls.
            AutoScroll = true;
            muoName = Field("Наименование", "MuoName");
            // The address gets only its row: it is not bound to the error provider, and editing it
            // does not fire validation.
            Row("Адрес", address);
            bossJobName = Field("Должность руководителя", "BossJobName");
            bossFio = Field("ФИО руководителя", "BossFio");
            bossPhone = Field("Телефон руководителя", "BossPhone");
            bossEmail = Field("E-mail руководителя", "BossEmail");
            assistentJobName = Field("Должность заместителя", "AssistentJobName");
            assistentFio = Field("ФИО заместителя", "AssistentFio");
            assistentPhone = Field("Телефон заместителя", "AssistentPhone");
            kuratorFio = Field("ФИО куратора", "KuratorFio");
            responsibleFio = Field("ФИО ответственного", "ResponsibleFio");
            okato = Field("ОКАТО", "Okato");
            okfs = Field("ОКФС", "Okfs");
            okogu = Field("ОКОГУ", "Okogu");
            okpo = Field("ОКПО", "Okpo");
            // Created only once every box exists, since the presenter works through the properties
            // below.
            Presenter = new MuoMainViewPresenter(this);
        }

        private void Row(string caption, Control control)
        {
            // The caption sits 3 pixels lower than its control at x 190, which lines its text up
            // with the box's text.
            Controls.Add(new Label { Text = caption, Location = new Point(10, top + 3), AutoSize = true });
            control.Location = new Point(190, top);
            Controls.Add(control);
            top += 28;
        }

        private TextBox Field(string caption, string provider)
        {
            var textBox = new TextBox { Width = 350 };
            Row(caption, textBox);
            // The provider name is the one the box is bound under, matching the view property of
            // the same name, e.g. "BossEmail".
            errorProvider.BindControl(provider, textBox);
            // Every change of the text fires validation, so marks follow the typing.
            textBox.TextChanged += (sender, e) => FireValidate();
            return textBox;
        }

        public string MuoName { get { return muoName.Text; } set { muoName.Text = value; } }
        public string BossJobName { get { return bossJobName.Text; } set { bossJobName.Text = value; } }
        public string BossFio { get { return bossFio.Text; } set { bossFio.Text = value; } }
        public string BossPhone { get { return bossPhone.Text; } set { bossPhone.Text = value; } }
        public string BossEmail { get { return bossEmail.Text; } set { bossEmail.Text = value; } }
        public string AssistentFio { get { return assistentFio.Text; } set { assistentFio.Text = value; } }
        public string AssistentJobName { get { return assistentJobName.Text; } set { assistentJobName.Text = value; } }
        public string AssistentPhone { get { return assistentPhone.Text; } set { assistentPhone.Text = value; } }
        public string KuratorFio { get { return kuratorFio.Text; } set { kuratorFio.Text = value; } }
        /// <summary>
        /// Only the control itself is exposed; its text is reached through the interface.
        /// </summary>
        public IAdvancedTextBox AddressMuoAdvancedTextBox { get { return address; } }
        public string Okato { get { return okato.Text; } set { okato.Text = value; } }
        public string Okfs { get { return okfs.Text; } set { okfs.Text = value; } }
        public string Okogu { get { return okogu.Text; } set { okogu.Text = value; } }
        public string Okpo { get { return okpo.Text; } set { okpo.Text = value; } }
        public string ResponsibleFio { get { return responsibleFio.Text; } set { responsibleFio.Text = value; } }
    }
}
