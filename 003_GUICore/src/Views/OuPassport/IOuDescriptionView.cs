/*
 * Editable-document view for a property folder. The presenter pushes data-type and property-name
 * dictionaries and reads or sets the folder and its current properties. PropertyFolderChanged
 * carries the chosen folder, and CurrentFolder is a separate get-only value.
 */
using System;
using System.Collections.Generic;
using GUI.Core.Documents;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Spring.WinForms.Events;

namespace GUI.Core.Views.OuPassport
{
    public interface IOuDescriptionView : IEditableDocumentView
    {
        DtoPropertyFolder PropertyFolder { get; set; }
        EnumDict<OuPropertyTypeDataType, OuPropertyTypeDataTypeEx> DataTypes { set; }
        EnumDict<OuPropertyType, OuPropertyTypeEx> PropertyNames { set; }
        ICollection<DtoOuProperty> CurrentProperties { get; set; }
        void RefreshFolderColors();
        DtoPropertyFolder CurrentFolder { get; }
        event EventHandler<EventArgs<DtoPropertyFolder>> PropertyFolderChanged;
    }
}
