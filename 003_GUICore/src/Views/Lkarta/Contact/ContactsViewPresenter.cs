/*
 * Drives a grid of DtoContact rows: it defines the four columns, checks privileges on load,
 * validates edited rows and adds or removes contacts in the view. When a view is assigned, SetMenu
 * replaces the view's add button with a drop-down of three location items, each holding its own
 * six contact-type items built by MakeDropDownMenu. Clicking a type item reads the type from its
 * Tag and the location from its parent item's Tag, and AddNewContact appends a new DtoContact to
 * the view. Each edit, add and remove sets IsDirty, and validation errors go back to the view
 * through SetGridErrors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using Spring.Validation;
using Spring.WinForms.Events;
using VelneLin;
using VelneLin.BODataGridView;

namespace GUI.Core.Views.Lkarta.Contact
{
    /// <summary>
    /// Carries the contact type and location chosen in the menu from OnItemClick to AddNewContact;
    /// both values are fixed at construction.
    /// </summary>
    public class ContactInfoEventArgs : System.EventArgs
    {
        readonly ContactType contactType;

        readonly ContactLocationType contactLocationType;

        public ContactInfoEventArgs(ContactType contactType,
            ContactLocationType contactLocationType)
        {
            this.contactType = contactType;
            this.contactLocationType = contactLocationType;
        }

        public ContactType ContactType
        {
            get { return contactType; }
        }

        public ContactLocationType ContactLocationType
        {
            get { return contactLocationType; }
        }
    }

    public class ContactsViewPresenter : BaseGridViewPresenter<DtoContact>
    {
        /// <summary>
        /// Assigned through ContactValidator; ContactValidation calls it without a null check, so
        /// it must be set before any grid edit ends.
        /// </summary>
        private IValidator validator;
        public IDictionaryService DictionaryService { private get; set; }

        public ContactsViewPresenter()
        {
            // Field names here are used as column names and as error keys in SetGridErrors, and
            // their order is the column order used to place errors. The ContactType field uses a
            // dictionary cell whose items come from DictionarySourceDelegate, with "Key" and
            // "Text" passed as the member names.
            Style = new ClassDisplayStyle(
                    new FieldDefinition("ContactLocationType", "Месторасположение",
                                        true, CellStyle.Ordinal),
                    new FieldDefinition("ContactType", "Вид контакта",
                                        true, CellStyle.Dictionary, DictionarySourceDelegate, "Key", "Text"),
                    new FieldDefinition("ContactResource", "Данные", false,
                                        CellStyle.Ordinal),
                    new FieldDefinition("Description", "Коментарий",
                                        false, CellStyle.Ordinal)
                );
        }

        /// <summary>
        /// Supplies the items for the ContactType column from the dictionary service, so
        /// DictionaryService must be set before that column asks for them.
        /// </summary>
        System.Collections.IEnumerable DictionarySourceDelegate()
        {
            EnumDict<ContactType, ContactTypeEx> result = DictionaryService.GetEnum<ContactType, ContactTypeEx>();
            return result;
        }

        /// <summary>
        /// Loading goes ahead only for a user holding CONTACTS_VIEW or CONTACTS_EDIT; otherwise
        /// InsufficientPrivilegeException is thrown and the base load never runs.
        /// </summary>
        override protected void ReallyLoadDocument(object obj)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.CONTACTS_VIEW,
                                            Privilege.CONTACTS_EDIT))
            {
                base.ReallyLoadDocument(obj);
            }
            else
            {
                throw new InsufficientPrivilegeException();
            }
        }

        public override IBaseGridView<DtoContact> View
        {
            // The base setter runs first; the menu and the validation handler are then installed
            // only for a non-null view. Assigning a view more than once subscribes
            // ContactValidation again each time and rebuilds its menu.
            set
            {
                base.View = value;
                if (value != null)
                {
                    SetMenu(value);
                    value.NeedItemValidation += ContactValidation;
                }
            }
        }

        public IValidator ContactValidator
        {
            set { validator = value; }
        }

        /// <summary>
        /// A new ValidationErrors is used on every call, so the row's earlier errors are replaced
        /// rather than merged. IsDirty is set whether or not the contact is valid, so any finished
        /// edit marks the document changed.
        /// </summary>
        private void ContactValidation(object sender, EventArgs<DtoContact> e)
        {
            ValidationErrors errors = new ValidationErrors();
            validator.Validate(e.Data, errors);

            view.SetGridErrors(e.Data, errors);
            IsDirty = true;
        }

        /// <summary>
        /// Builds three location items and calls MakeDropDownMenu once per item, because a
        /// ToolStripItem belongs to one owner and a shared array would end up under only the last
        /// location. Each location's Tag, not its Text, is what becomes the new contact's location.
        /// Assigning AddRecordToolStripItem moves the add handler to the new button and rebuilds
        /// the toolbar; the existing remove button only gets a new image.
        /// </summary>
        private void SetMenu(IBaseGridView<DtoContact> gridView)
        {
            ToolStripMenuItem homeContactToolStripMenuItem = new ToolStripMenuItem();
            ToolStripMenuItem workContactToolStripMenuItem = new ToolStripMenuItem();
            ToolStripMenuItem otherContactToolStripMenuItem = new ToolStripMenuItem();

            //
            // homeContactToolStripMenuItem
            // 
            homeContactToolStripMenuItem.Name = "houseToolStripMenuItem";
            homeContactToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            homeContactToolStripMenuItem.Text = "Домашний";
            homeContactToolStripMenuItem.Image = (Image)IconService.GetBitmap("HouseIcon");
            homeContactToolStripMenuItem.Tag = new ContactLocationType("Домашний");
            homeContactToolStripMenuItem.DropDownItems.AddRange(
                MakeDropDownMenu()
                );
            // 
            // workContactToolStripMenuItem
            // 
            workContactToolStripMenuItem.Name = "workToolStripMenuItem";
            workContactToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            workContactToolStripMenuItem.Text = "Рабочий";
            workContactToolStripMenuItem.Image = (Image)IconService.GetBitmap("BriefcaseIcon");
            workContactToolStripMenuItem.Tag = new ContactLocationType("Рабочий");
            workContactToolStripMenuItem.DropDownItems.AddRange(
                MakeDropDownMenu()
                );
            // 
            // otherContactToolStripMenuItem
            // 
            otherContactToolStripMenuItem.Name = "otherToolStripMenuItem";
            otherContactToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            otherContactToolStripMenuItem.Text = "Другое";
            otherContactToolStripMenuItem.Image = (Image)IconService.GetBitmap("OtherIcon");
            // This Tag's string differs from the item's Text; the Tag value is the one stored in
            // new contacts.
            otherContactToolStripMenuItem.Tag = new ContactLocationType("Другой");
            otherContactToolStripMenuItem.DropDownItems.AddRange(
                MakeDropDownMenu()
                );

            ToolStripDropDownButton addContactButton = new ToolStripDropDownButton();
            addContactButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            addContactButton.DropDownItems.AddRange(new ToolStripItem[] {
            homeContactToolStripMenuItem,
            workContactToolStripMenuItem,
            otherContactToolStripMenuItem});
            addContactButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            addContactButton.Name = "addContactToolStripButton";
            addContactButton.Size = new System.Drawing.Size(13, 22);
            addContactButton.Text = "toolStripDropDownButton1";
            addContactButton.ToolTipText = "Добавить контакт";
            addContactButton.Image = (Image)IconService.GetBitmap("ContactAddIcon");
            // Goes through the view's setter, which unhooks the old add button and puts this
            // drop-down in its place on the toolbar.
            gridView.AddRecordToolStripItem = addContactButton;
            // RemoveRecordToolStripItem must be non-null here, as only its image is changed.
            gridView.RemoveRecordToolStripItem.Image = (Image)IconService.GetBitmap("ContactDeleteIcon");
        }

        /// <summary>
        /// Returns six new type items on each call, each with a ContactType in its Tag and all
        /// sharing OnItemClick; the caller places them under one location item.
        /// </summary>
        private ToolStripItem[] MakeDropDownMenu()
        {
            ToolStripMenuItem dropDownPhoneContactTypeMenuItem = new ToolStripMenuItem();

            //
            // dropDownPhoneContactTypeMenuItem
            // 
            dropDownPhoneContactTypeMenuItem.Image = (Image)IconService.GetBitmap("PhoneIcon");
            dropDownPhoneContactTypeMenuItem.Name = "phoneContactTypeMenuItem";
            dropDownPhoneContactTypeMenuItem.Size = new System.Drawing.Size(190, 22);
            dropDownPhoneContactTypeMenuItem.Text = "Телефон";
            dropDownPhoneContactTypeMenuItem.Tag = ContactType.Phone;
            dropDownPhoneContactTypeMenuItem.Click += OnItemClick;

            ToolStripMenuItem dropDownMobileContactTypeMenuItem = new ToolStripMenuItem();

            // 
            // dropDownMobileContactTypeMenuItem
            // 
            dropDownMobileContactTypeMenuItem.Image = (Image)IconService.GetBitmap("MobilePhoneIcon");
            dropDownMobileContactTypeMenuItem.Name = "mobileContactTypeMenuItem";
            dropDownMobileContactTypeMenuItem.Size = new System.Drawing.Size(190, 22);
            dropDownMobileContactTypeMenuItem.Text = "Мобильный телефон";
            dropDownMobileContactTypeMenuItem.Tag = ContactType.MobilePhone;
            dropDownMobileContactTypeMenuItem.Click += OnItemClick;

            ToolStripMenuItem dropDownEmailContactTypeMenuItem = new ToolStripMenuItem();

            // 
            // dropDownEmailContactTypeMenuItem
            // 
            dropDownEmailContactTypeMenuItem.Image = (Image)IconService.GetBitmap("EmailIcon");
            dropDownEmailContactTypeMenuItem.Name = "emailContactTypeMenuItem";
            dropDownEmailContactTypeMenuItem.Size = new System.Drawing.Size(190, 22);
            dropDownEmailContactTypeMenuItem.Text = "E-mail";
            dropDownEmailContactTypeMenuItem.Tag = ContactType.Email;
            dropDownEmailContactTypeMenuItem.Click += OnItemClick;

            ToolStripMenuItem dropDownIcqContactTypeMenuItem = new ToolStripMenuItem();

            // 
            // dropDownIcqContactTypeMenuItem
            // 
            dropDownIcqContactTypeMenuItem.Image = (Image)IconService.GetBitmap("IcqIcon");
            dropDownIcqContactTypeMenuItem.Name = "icqContactTypeMenuItem";
            dropDownIcqContactTypeMenuItem.Size = new System.Drawing.Size(190, 22);
            dropDownIcqContactTypeMenuItem.Text = "ICQ";
            dropDownIcqContactTypeMenuItem.Tag = ContactType.Icq;
            dropDownIcqContactTypeMenuItem.Click += OnItemClick;

            ToolStripMenuItem dropDownFaxContactTypeMenuItem = new ToolStripMenuItem();

            // 
            // dropDownFaxContactTypeMenuItem
            // 
            dropDownFaxContactTypeMenuItem.Image = (Image)IconService.GetBitmap("FaxIcon");
            dropDownFaxContactTypeMenuItem.Name = "faxContactTypeMenuItem";
            dropDownFaxContactTypeMenuItem.Size = new System.Drawing.Size(190, 22);
            dropDownFaxContactTypeMenuItem.Text = "Факс";
            dropDownFaxContactTypeMenuItem.Tag = ContactType.Fax;
            dropDownFaxContactTypeMenuItem.Click += OnItemClick;

            ToolStripMenuItem dropDownOtherContactTypeMenuItem = new ToolStripMenuItem();

            // 
            // dropDownOtherContactTypeMenuItem
            // 
            dropDownOtherContactTypeMenuItem.Image = (Image)IconService.GetBitmap("OtherIcon");
            dropDownOtherContactTypeMenuItem.Name = "otherContactTypeMenuItem";
            dropDownOtherContactTypeMenuItem.Size = new System.Drawing.Size(190, 22);
            dropDownOtherContactTypeMenuItem.Text = "Другое";
            dropDownOtherContactTypeMenuItem.Tag = ContactType.Other;
            dropDownOtherContactTypeMenuItem.Click += OnItemClick;
            return new ToolStripItem[] {
                dropDownPhoneContactTypeMenuItem,
                dropDownMobileContactTypeMenuItem,
                dropDownEmailContactTypeMenuItem,
                dropDownIcqContactTypeMenuItem,
                dropDownFaxContactTypeMenuItem,
                dropDownOtherContactTypeMenuItem};
        }

        /// <summary>
        /// The clicked type item's OwnerItem is the location item it sits under, whose Tag gives
        /// the location. Items whose Tag is not a ContactType are ignored. Example: choosing
        /// "E-mail" under "Рабочий" adds a contact with ContactType.Email and the location built
        /// from "Рабочий".
        /// </summary>
        private void OnItemClick(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                KAssert.IsNotNull(item.OwnerItem);
                if (item.Tag is ContactType)
                {
                    ContactType contactType = (ContactType)item.Tag;
                    AddNewContact(new ContactInfoEventArgs(contactType, (ContactLocationType)item.OwnerItem.Tag));
                }
            }
        }

        /// <summary>
        /// Removes the selected contacts from the grid without asking, and marks the document dirty
        /// even when the selection is empty.
        /// </summary>
        protected override void ViewRemoveRecordClick(object sender, EventArgs<System.Collections.Generic.ICollection<DtoContact>> e)
        {
            view.RemoveObjects(e.Data);
            IsDirty = true;
        }

        /// <summary>
        /// The new contact gets -1 and two single-space strings along with the chosen type and
        /// location; it is added to the view without being validated.
        /// </summary>
        private void AddNewContact(ContactInfoEventArgs e)
        {
            DtoContact newContact = new DtoContact(-1, " ", " ",
                e.ContactType, e.ContactLocationType);
            view.AddObject(newContact);
            IsDirty = true;
        }
    }
}
