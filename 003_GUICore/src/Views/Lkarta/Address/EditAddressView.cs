/*
 * Edits one address. Its region, district, settlement and street come from KLADR lists that
 * EditAddressViewPresenter fills. A pick in a list, or a call to the matching Selected* setter,
 * raises the level's event so the presenter can reload the next list; the street is the last level
 * and raises none. Settlement and street picks copy the type and post index from the picked item
 * into the boxes beside them. A text change in any field calls FireValidate, and each error shows
 * at the field bound under its property's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries.Kladr;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.Address
{
    /// <summary>
    /// Dialog for one address: region, district, settlement and street are picked from the KLADR
    /// lists or typed; picking one raises its event, and setting one from code does too, so the
    /// next list follows.
    /// </summary>
    public class EditAddressView : EditableDocumentView, IEditAddressView
    {
        /// <summary>
        /// Plain DropDown combos, so a name that is not in the list can be typed. The numbers are
        /// the top positions of the rows, 30 pixels apart.
        /// </summary>
        private readonly ComboBox regionComboBox = combo(10);
        private readonly ComboBox districtComboBox = combo(40);
        private readonly ComboBox settlementComboBox = combo(70);
        private readonly TextBox settlementTypeTextBox = box(100, 100);
        private readonly ComboBox streetComboBox = combo(130);
        private readonly TextBox streetTypeTextBox = box(160, 100);
        private readonly TextBox postIndexTextBox = box(190, 100);
        private readonly TextBox houseTextBox = box(220, 60);
        private readonly TextBox buildingTextBox = box(250, 60);
        private readonly TextBox flatTextBox = box(280, 60);
        private readonly TextBox additionalInfoTextBox = box(310, 250);

        public EditAddressView()
        {
            Size = new Size(400, 345);
            // The three arrays run in parallel and are read with the same index up to
            // fields.Length, so an entry added to one must be added to the others at the same
            // position.
            string[] captions = { "Регион", "Район", "Населенный пункт", "Тип пункта", "Улица", "Тип улицы", "Индекс", "Дом", "Корпус", "Квартира", "Дополнительно" };
            Control[] fields = { regionComboBox, districtComboBox, settlementComboBox, settlementTypeTextBox, streetComboBox, streetTypeTextBox, postIndexTextBox, houseTextBox, buildingTextBox, flatTextBox, additionalInfoTextBox };
            string[] providers = { "Region", "District", "Settlement", "SettlementType", "Street", "StreetType", "PostIndex", "House", "Building", "Flat", "AdditionalInfo" };
            for (int i = 0; i < fields.Length; i++)
            {
                // Each label is placed 3 pixels below its field's top; for example, the region
                // combo at 10 gets its label at 13.
                Controls.Add(new Label { Text = captions[i], Location = new Point(10, fields[i].Top + 3), AutoSize = true });
                Controls.Add(fields[i]);
                errorProvider.BindControl(providers[i], fields[i]);
                fields[i].TextChanged += (sender, e) => FireValidate();
            }
            // SelectionChangeCommitted fires only when the user picks an item, not when code sets
            // the text, so the setters raise the events themselves.
            regionComboBox.SelectionChangeCommitted += (sender, e) => raise(OnRegionSelected);
            districtComboBox.SelectionChangeCommitted += (sender, e) => raise(OnDistrictSelected);
            settlementComboBox.SelectionChangeCommitted += (sender, e) =>
                {
                    // The settlement type is filled from the picked item before the presenter
                    // hears of the pick.
                    settlementTypeTextBox.Text = ((Kladr)settlementComboBox.SelectedItem).Type;
                    raise(OnSettlementSelected);
                };
            streetComboBox.SelectionChangeCommitted += (sender, e) =>
                {
                    // The street is the last level, so this pick only fills the street type and
                    // post index and raises no event.
                    var street = (KladrStreet)streetComboBox.SelectedItem;
                    streetTypeTextBox.Text = street.Type;
                    postIndexTextBox.Text = street.PostIndex;
                };
            Presenter = new EditAddressViewPresenter(this);
        }

        private static ComboBox combo(int top)
        {
            return new ComboBox { Location = new Point(130, top), Width = 250 };
        }

        private static TextBox box(int top, int width)
        {
            return new TextBox { Location = new Point(130, top), Width = width };
        }

        private void raise(EventHandler handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private static void setList(ComboBox comboBox, IEnumerable list)
        {
            // The text is saved and put back so that refilling the items keeps what the box
            // showed, such as a typed name that is not in the new list.
            string text = comboBox.Text;
            comboBox.Items.Clear();
            foreach (var item in list) comboBox.Items.Add(item);
            comboBox.Text = text;
        }

        public new bool ReadOnly
        {
            set
            {
                // Only direct children are walked; combo boxes and text boxes are disabled, while
                // labels stay as they are. Because of the new keyword, this setter runs only
                // through a reference of this type; a call through a base-class reference uses the
                // base ReadOnly.
                foreach (Control control in Controls)
                {
                    if (control is ComboBox || control is TextBox) control.Enabled = !value;
                }
            }
        }

        public string SelectedRegion
        {
            get { return regionComboBox.Text; }
            // A null becomes an empty box. The event is raised after the text changes, so a
            // handler already reads the new value.
            set { regionComboBox.Text = value ?? string.Empty; raise(OnRegionSelected); }
        }

        public IList<KladrRegion> RegionList
        {
            set { setList(regionComboBox, value); }
        }

        public string SelectedDistrict
        {
            get { return districtComboBox.Text; }
            set { districtComboBox.Text = value ?? string.Empty; raise(OnDistrictSelected); }
        }

        public IList<KladrDistrict> DistrictList
        {
            set { setList(districtComboBox, value); }
        }

        public string SelectedSettlement
        {
            get { return settlementComboBox.Text; }
            set { settlementComboBox.Text = value ?? string.Empty; raise(OnSettlementSelected); }
        }

        public string SelectedSettlementType
        {
            get { return settlementTypeTextBox.Text; }
            set { settlementTypeTextBox.Text = value; }
        }

        public IList<KladrSettlement> SettlementList
        {
            set { setList(settlementComboBox, value); }
        }

        public string SelectedStreet
        {
            get { return streetComboBox.Text; }
            // Unlike the setters above, this raises no event, since no list depends on the street.
            set { streetComboBox.Text = value ?? string.Empty; }
        }

        public string SelectedStreetType
        {
            get { return streetTypeTextBox.Text; }
            set { streetTypeTextBox.Text = value; }
        }

        public IList<KladrStreet> StreetList
        {
            set { setList(streetComboBox, value); }
        }

        public string PostIndex
        {
            get { return postIndexTextBox.Text; }
            set { postIndexTextBox.Text = value; }
        }

        public string House
        {
            get { return houseTextBox.Text; }
            set { houseTextBox.Text = value; }
        }

        public string Building
        {
            get { return buildingTextBox.Text; }
            set { buildingTextBox.Text = value; }
        }

        public string Flat
        {
            get { return flatTextBox.Text; }
            set { flatTextBox.Text = value; }
        }

        public string AdditionalInfo
        {
            get { return additionalInfoTextBox.Text; }
            set { additionalInfoTextBox.Text = value; }
        }

        public event EventHandler OnRegionSelected;

        public event EventHandler OnDistrictSelected;

        public event EventHandler OnSettlementSelected;
    }
}
