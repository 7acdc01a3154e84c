/*
 * Editable main page: names, contacts and codes are get/set strings, while the address is exposed
 * as an IAdvancedTextBox control.
 */
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.MuoPassport.MuoMain
{
    public interface IMuoMainView : IEditableDocumentView
    {
        string MuoName { get; set; }

        string BossJobName { get; set; }

        string BossFio { get; set; }

        string BossPhone { get; set; }

        string BossEmail { get; set; }

        string AssistentFio { get; set; }

        string AssistentJobName { get; set; }

        string AssistentPhone { get; set; }

        string KuratorFio { get; set; }

        IAdvancedTextBox AddressMuoAdvancedTextBox { get; }

        /// <summary>
        /// The four code fields are plain strings, and this contract enforces no format on them.
        /// </summary>
        string Okato { get; set; }

        string Okfs { get; set; }

        string Okogu { get; set; }

        string Okpo { get; set; }

        string ResponsibleFio { get; set; }
    }
}
