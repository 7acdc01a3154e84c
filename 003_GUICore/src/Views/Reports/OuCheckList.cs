/*
 * A CheckedListBox of DtoOu items shown by ShortName. All replaces the items, the Selected getter
 * returns the checked ones, and the Selected setter checks rows by matching Id, so it must be set
 * after All.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;

namespace GUI.Core.Views.Reports
{
    /// <summary>The report screens' OU choice: every OU, the chosen ones checked.</summary>
    public class OuCheckList : CheckedListBox
    {
        public OuCheckList()
        {
            // One click toggles a box, instead of a first click only selecting the row.
            CheckOnClick = true;
            IntegralHeight = false;
            DisplayMember = "ShortName";
        }

        public IList<DtoOu> All
        {
            set
            {
                Items.Clear();
                foreach (var ou in value) Items.Add(ou);
            }
        }

        public IList<DtoOu> Selected
        {
            // Builds a new list on each read, in display order.
            get { return CheckedItems.Cast<DtoOu>().ToList(); }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                    SetItemChecked(i, value.Any(ou => ou.Id == ((DtoOu)Items[i]).Id));
            }
        }
    }
}
