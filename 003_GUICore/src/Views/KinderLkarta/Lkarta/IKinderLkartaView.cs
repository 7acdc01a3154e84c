/*
 * Kinder card view made of six editable documents, one per section from general data to contacts.
 * It also shows errors and offers Ask, which returns a DialogResult.
 */
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.KinderLkarta.Lkarta
{
    public interface IKinderLkartaView
    {
        IEditableDocument GeneralData { get; }
        IEditableDocument Addreses { get; }
        IEditableDocument Deviations { get; }
        IEditableDocument Family { get; }
        IEditableDocument PhysicalData { get; }
        IEditableDocument Contacts { get; }

        void ShowError(string err);
        DialogResult Ask(string message);
    }
}
