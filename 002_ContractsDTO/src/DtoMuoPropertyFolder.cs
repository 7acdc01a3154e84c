using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    /// <summary>
    /// A node of the MUO property folder tree: the folder, its text and its child folders.
    /// </summary>
    [Serializable]
    public class DtoMuoPropertyFolder
    {
        public DtoMuoPropertyFolder(MuoPropertyFolder folder)
        {
            Key = folder;
        }

        public MuoPropertyFolder Key { get; set; }

        public string Text { get; set; }

        public IList<DtoMuoPropertyFolder> Children { get; set; }
    }
}
