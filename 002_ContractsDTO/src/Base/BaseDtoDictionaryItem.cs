using System;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Base of the dictionary items: a text shown in lists and combo boxes. Two items of one kind
    /// with the same text are the same item.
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

        public override bool Equals(object obj)
        {
            var other = obj as BaseDtoDictionaryItem;
            return other != null && other.GetType() == GetType() && other.Text == Text;
        }

        public override int GetHashCode()
        {
            return Text != null ? Text.GetHashCode() : 0;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
