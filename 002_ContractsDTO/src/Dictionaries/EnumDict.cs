/*
 * List of enum-keyed dictionary items that adds lookup and removal by key. Both work by a linear
 * scan that compares with Key.Equals, and nothing prevents duplicate keys.
 */
using System;
using System.Collections.Generic;

using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    public class EnumDict<TKey, TItem> : List<TItem>
        where TItem : BaseDtoEnumDictionaryItem<TKey>
    {
        static Converter<TItem, TKey> adm;

        public EnumDict(IEnumerable<TItem> collection) : base(collection) { }
        public EnumDict(int capacity) : base(capacity) { }
        public EnumDict() : base() { }

        public bool ContainsKey(TKey key)
        {
            var item = FindByKey(key);
            return item != null;
        }

        TItem FindByKey(TKey key)
        {
            foreach (TItem item in this)
            {
                // The first match wins, and a missing key gives null, so the indexer returns null
                // instead of throwing.
                if (item.Key.Equals(key)) return item;
            }
            return null;
        }
        public bool Remove(TKey key)
        {
            // Removes every item with this key and returns true if at least one was removed.
            return RemoveAll(obj => obj.Key.Equals(key)) > 0;
        }

        public TItem this[TKey key]
        {
            get { return FindByKey(key); }
        }

        public System.Collections.Generic.ICollection<TKey> Keys
        {
            get
            {
                // Builds a new list on each call, so later changes to the dictionary do not show
                // in a list taken earlier.
                return this.ConvertAll<TKey>(item => item.Key);
            }
        }
    }
}
