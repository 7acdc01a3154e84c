using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Category of MUO properties; the folders form a tree through Parent.
    /// </summary>
    [Serializable]
    [RussianNames("Категория характеристик МУО", "")]
    public class MuoPropertyFolderEx : BaseDtoEnumDictionaryItem<MuoPropertyFolder>
    {
        /// <summary>
        /// Null marks a top-level category.
        /// </summary>
        [RussianNames("Вышестоящий контейнер", "")]
        public virtual MuoPropertyFolder? Parent { get; set; }
    }
}
