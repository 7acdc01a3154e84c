/*
 * Runs a contacts grid: it defines the grid's columns, replaces the grid's add button with a
 * drop-down of location sub-menus that each list contact types, validates edited rows and marks
 * the presenter dirty after every change. Assigning View installs the menus and subscribes to row
 * validation. Clicking a type item combines its own Tag with its parent's Tag to add a blank
 * contact. The dictionary service and validator are injected through setters and are only read
 * later, so both must be set before the grid asks for dictionary items or raises validation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Views.Lkarta.Contact;
using Spring.Validation;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.Worker.Address
{
    public class ContactsWorkerViewPresenter : BaseGridViewPresenter<DtoContact>
    {
        /// <summary>
        /// Read only by DictionarySourceDelegate, so it can be injected after construction but must
        /// be set before the grid requests the ContactType items, or that call throws on null.
        /// </summary>
        IDictionaryService dictionaryService;
        public IDictionaryService DictionaryService
        {
            set { dictionaryService = value; }
        }

        /// <summary>
        /// Used by ContactValidation; it has to be assigned before the view raises
        /// NeedItemValidation.
        /// </summary>
        IValidator validator;
        public IValidator ContactValidator
        {
            set
            {
                validator = value;
            }
        }

        /// <summary>
        /// A new ValidationErrors is built for each call, so errors from an earlier row or edit
        /// never carry over. The collection goes to the view even when it holds no errors. IsDirty
        /// becomes true after every validation, whether the row passed or not.
        /// </summary>
        void ContactValidation(object sender, EventArgs<DtoContact> e)
        {
            var validationErrors = new ValidationErrors();
            validator.Validate(e.Data, validationErrors);
            view.SetGridErrors(e.Data, validationErrors);
            IsDirty = true;
        }
       
        public ContactsWorkerViewPresenter()
        {
            // Only the ContactType column uses a dictionary cell: its items come from
            // DictionarySourceDelegate, with "Key" as the stored value and "Text" as the shown
            // label.
            Style = new ClassDisplayStyle(
               new[] {
                new FieldDefinition("ContactLocationType", "Месторасположение", true, CellStyle.Ordinal),
                new FieldDefinition("ContactType", "Вид контакта", true, CellStyle.Dictionary, DictionarySourceDelegate, "Key", "Text"),
                new FieldDefinition("ContactResource", "Данные", false, CellStyle.Ordinal),
                new FieldDefinition("Description", "Коментарий", false, CellStyle.Ordinal)
            });
        }

        /// <summary>
        /// Passed as a delegate rather than a list because dictionaryService is still null while
        /// the constructor runs; the service is queried only when the grid calls this.
        /// </summary>
        IEnumerable DictionarySourceDelegate()
        {
            var types = dictionaryService.GetEnum<ContactType, ContactTypeEx>();
            return types;
        }

        public override IBaseGridView<DtoContact> View
        {
            set
            {
                // The base setter runs first. A null view skips menu setup and the validation
                // subscription.
                base.View = value;
                if (value != null)
                {
                    SetMenu(value);
                    value.NeedItemValidation += ContactValidation;
                }
            }
        }

        void SetMenu(IBaseGridView<DtoContact> gridView)
        {
            #region Add Button

            // The Tag must be a ContactLocationType: OnItemClick reaches it through OwnerItem of
            // the clicked child and casts it.
            var itemHouse = new ToolStripMenuItem
            {
                Name = "houseToolStripMenuItem",
                Size = new System.Drawing.Size(152, 22),
                Text = "Домашний",
                Image = IconService.GetBitmap("HouseIcon"),
                Tag = new ContactLocationType("Домашний")
            };
            // Each location calls MakeDropDownMenu for its own items, because a WinForms
            // ToolStripItem belongs to one owner only, and adding a shared array again would move
            // the items to the last parent.
            itemHouse.DropDownItems.AddRange(MakeDropDownMenu());

            var itemWork = new ToolStripMenuItem
            {
                Name = "workToolStripMenuItem",
                Size = new System.Drawing.Size(152, 22),
                Text = "Рабочий",
                Image = IconService.GetBitmap("BriefcaseIcon"),
                Tag = new ContactLocationType("Рабочий")
            };
            itemWork.DropDownItems.AddRange(MakeDropDownMenu());

            // The Tag string is "Другой" while the label is "Другое"; the Tag is what reaches new
            // contacts.
            var itemOther = new ToolStripMenuItem()
            {
                Name = "otherToolStripMenuItem",
                Size = new System.Drawing.Size(152, 22),
                Text = "Другое",
                Image = IconService.GetBitmap("OtherIcon"),
                Tag = new ContactLocationType("Другой")
            };
            itemOther.DropDownItems.AddRange(MakeDropDownMenu());

            var button = new ToolStripDropDownButton
                              {
                                  DisplayStyle = ToolStripItemDisplayStyle.Image,
                                  DropDownItems = { itemHouse, itemWork, itemOther },
                                  ImageTransparentColor = System.Drawing.Color.Magenta,
                                  Name = "addContactToolStripButton",
                                  Size = new System.Drawing.Size(13, 22),
                                  Text = "toolStripDropDownButton1",
                                  ToolTipText = "Добавить контакт",
                                  Image = IconService.GetBitmap("ContactAddIcon")
                              };

            // The grid's own add item is replaced by this drop-down, so adding goes only through
            // the location and type menus.
            gridView.AddRecordToolStripItem = button;

            #endregion

            #region Remove Button

            // The existing remove item is kept and only its image changes.
            gridView.RemoveRecordToolStripItem.Image = IconService.GetBitmap("ContactDeleteIcon");

            #endregion
        }

        /// <summary>
        /// Builds six items, each tagged with a ContactType and wired to OnItemClick. The method is
        /// called once per location, so every call returns new instances.
        /// </summary>
        ToolStripItem[] MakeDropDownMenu()
        {
            var itemPhone = new ToolStripMenuItem
                                {
                                    Image = IconService.GetBitmap("PhoneIcon"),
                                    Name = "phoneContactTypeMenuItem",
                                    Size = new System.Drawing.Size(190, 22),
                                    Text = "Телефон",
                                    Tag = ContactType.Phone
                                };
            itemPhone.Click += OnItemClick;
            
            var itemMobile = new ToolStripMenuItem
                                 {
                                     Image = IconService.GetBitmap("MobilePhoneIcon"),
                                     Name = "mobileContactTypeMenuItem",
                                     Size = new System.Drawing.Size(190, 22),
                                     Text = "Мобильный телефон",
                                     Tag = ContactType.MobilePhone
                                 };
            itemMobile.Click += OnItemClick;

            var itemEmail = new ToolStripMenuItem
                                {
                                    Image = IconService.GetBitmap("EmailIcon"),
                                    Name = "emailContactTypeMenuItem",
                                    Size = new System.Drawing.Size(190, 22),
                                    Text = "E-mail",
                                    Tag = ContactType.Email
                                };
            itemEmail.Click += OnItemClick;

            var itemIcq = new ToolStripMenuItem
                              {
                                  Image = IconService.GetBitmap("IcqIcon"),
                                  Name = "icqContactTypeMenuItem",
                                  Size = new System.Drawing.Size(190, 22),
                                  Text = "ICQ",
                                  Tag = ContactType.Icq
                              };
            itemIcq.Click += OnItemClick;

            var itemFax = new ToolStripMenuItem
                              {
                                  Image = IconService.GetBitmap("FaxIcon"),
                                  Name = "faxContactTypeMenuItem",
                                  Size = new System.Drawing.Size(190, 22),
                                  Text = "Факс",
                                  Tag = ContactType.Fax
                              };
            itemFax.Click += OnItemClick;

            var itemOther = new ToolStripMenuItem
                                {
                                    Image = IconService.GetBitmap("OtherIcon"),
                                    Name = "otherContactTypeMenuItem",
                                    Size = new System.Drawing.Size(190, 22),
                                    Text = "Другое",
                                    Tag = ContactType.Other
                                };
            itemOther.Click += OnItemClick;

            return new ToolStripItem[] { itemPhone, itemMobile, itemEmail, itemIcq, itemFax, itemOther };
        }

        /// <summary>
        /// For example, clicking "E-mail" under "Рабочий" gives Tag ContactType.Email and
        /// OwnerItem.Tag ContactLocationType("Рабочий"), and these become one new row. A sender
        /// that is not a menu item, or a Tag that is not a ContactType, does nothing.
        /// </summary>
        void OnItemClick(object sender, EventArgs e)
        {
            var toolStripMenuItem = sender as ToolStripMenuItem;
            if (toolStripMenuItem != null)
            {
                KAssert.IsNotNull(toolStripMenuItem.OwnerItem);
                if (toolStripMenuItem.Tag is ContactType)
                {
                    var contactType = (ContactType)toolStripMenuItem.Tag;
                    AddNewContact(new ContactInfoEventArgs(contactType, (ContactLocationType)toolStripMenuItem.OwnerItem.Tag));
                }
            }
        }

        /// <summary>
        /// The selected rows are removed from the view and the presenter is marked dirty; no
        /// service is called here.
        /// </summary>
        protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoContact>> e)
        {
            view.RemoveObjects(e.Data);
            IsDirty = true;
        }

        void AddNewContact(ContactInfoEventArgs e)
        {
            // The new row gets -1 as its id and a single space in both string arguments, plus the
            // type and location from the clicked menu.
            var newContact = new DtoContact( -1, " ", " ", e.ContactType, e.ContactLocationType );
            view.AddObject(newContact);
            IsDirty = true;
        }
    }
}
