using System;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Base of the dictionary items: a text shown in lists and combo boxes.
    /// </summary>
    [Serializable]
    public class BaseDtoDictionaryItem
    {
        public BaseDtoDictionaryItem(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public static explicit operator string(BaseDtoDictionaryItem item)
        {
            return item == null ? null : item.Text;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
