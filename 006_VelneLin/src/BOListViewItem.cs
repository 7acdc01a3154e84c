using System.Windows.Forms;

namespace VelneLin
{
    /// <summary>
    /// One row of a BOListView: the bound object, with one subitem per column of the display style.
    /// </summary>
    public class BOListViewItem : ListViewItem
    {
        public BOListViewItem(object obj, ClassDisplayStyle style, int imageIndex)
            : base(string.Empty, imageIndex)
        {
            Object = obj;
            for (int i = 0; i < style.Count; i++)
            {
                object value = style[i].PropertyDescriptor.GetValue(obj);
                string text = value == null ? string.Empty : value.ToString();
                if (i == 0)
                    Text = text;
                else
                    SubItems.Add(text);
            }
        }

        public object Object { get; private set; }
    }

    /// <summary>
    /// The items of a BOListView, kept in the list view itself.
    /// </summary>
    public class BOListViewItemCollection : ListView.ListViewItemCollection
    {
        public BOListViewItemCollection(ListView owner)
            : base(owner)
        {
        }
    }
}
