/*
 * Contact grid built on IBaseGridView<DtoContact>. It adds its own add and remove events, and
 * AddNewContactPressed carries ContactInfoEventArgs. AddContact and RemoveContacts are the
 * matching methods, and there is a set-only IIconService.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.Lkarta.Contact
{
    public interface IContactsView : IBaseGridView<DtoContact>
    {
        event EventHandler<ContactInfoEventArgs> AddNewContactPressed;
        
        event EventHandler<EventArgs<IList<DtoContact>>> RemoveContactsPressed;

        void AddContact(DtoContact contact);

        void RemoveContacts(ICollection<DtoContact> contacts);

        IIconService IconService { set; }

    }
}
