/*
 * Represents one node of a folder tree keyed by an OuPropertyFolder, with display text, a list of
 * child nodes and a set of property types flagged as having errors.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Iesi.Collections.Generic;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoPropertyFolder
    {
        private string text;
        private IList<DtoPropertyFolder> children;
        /// <summary>
        /// LinkedHashSet keeps insertion order and ignores duplicates. The getter exposes this same
        /// set for callers to add to, and HasErrors becomes true once it holds any entry.
        /// </summary>
        private ISet<OuPropertyType> errPropertiesId = new LinkedHashSet<OuPropertyType>();

        public ISet<OuPropertyType> ErrPropertiesId
        {
            get { return errPropertiesId; }
        }

        public bool HasErrors
        {
            get { return errPropertiesId.Count > 0; }
        }

        public DtoPropertyFolder(OuPropertyFolder folder)
        {
            Key = folder;
        }

        public OuPropertyFolder Key { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public IList<DtoPropertyFolder> Children
        {
            get { return children; }
            set { children = value; }
        }
    }
}
