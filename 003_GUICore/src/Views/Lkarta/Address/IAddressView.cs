/*
 * Address tab view with two advanced text boxes for the fact and registration addresses. It has
 * copy events in each direction and a personal-data read-only switch.
 */
using GUI.Core.Controls;
using GUI.Core.Documents;
using Contracts.DTO.Dictionaries.Kladr;
using System;

namespace GUI.Core.Views.Lkarta.Address
{
    /// <summary>
    /// IDocumentView is already inherited through IEditableDocumentView, so listing it again adds
    /// no members.
    /// </summary>
    public interface IAddressView : IEditableDocumentView, IDocumentView
    {
        bool PersonalDataReadOnly { set; }

        IAdvancedTextBox FactAddressTextBox { get; }
        IAdvancedTextBox RegistrationAddressTextBox { get; }
        event EventHandler CopyFactToRegAddress;
        event EventHandler CopyRegToFactAddress;


    }
}
