/*
 * Shows the properties of one folder. The caller sets the folder and its property collection and
 * supplies the type and data-type dictionaries. It listens for PropertyFolderChanged and calls
 * RefreshFolderColors to redraw folder colours.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Muo;
using Spring.WinForms.Events;

namespace GUI.Core.Views.MuoPassport.MuoProperties
{
    public interface IMuoPropertiesView
    {
        DtoMuoPropertyFolder PropertyFolder { get; set; }

        ICollection<DtoMuoProperty> CurrentProperties { get; set; }

        EnumDict<MuoPropertyType, MuoPropertyTypeEx> PropertyTypes { set; }

        EnumDict<MuoPropertyTypeDataType, MuoPropertyTypeDataTypeEx> DataTypes { set; }

        event EventHandler<EventArgs<DtoMuoPropertyFolder>> PropertyFolderChanged;

        void RefreshFolderColors();
    }
}
