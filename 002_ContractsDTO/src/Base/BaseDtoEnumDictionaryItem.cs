using System;
using System.Collections.Generic;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Dictionary item keyed by an enum value; two items are equal when their keys are.
    /// </summary>
    [Serializable]
    public class BaseDtoEnumDictionaryItem<TKey> : BaseDtoDictionaryItem
    {
        public BaseDtoEnumDictionaryItem() : base(string.Empty)
        {
        }

        public BaseDtoEnumDictionaryItem(TKey key, string text) : base(text)
        {
            Key = key;
        }

        public TKey Key { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as BaseDtoEnumDictionaryItem<TKey>;
            return other != null && EqualityComparer<TKey>.Default.Equals(Key, other.Key);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<TKey>.Default.GetHashCode(Key);
        }
    }
}
