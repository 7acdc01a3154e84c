/*
 * Recursive tree node: each entry holds its text, type and a list of child entries in Ous, which
 * is null unless assigned.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.FilialHierarchy
{
    [Serializable]
    public class DtoFilialsHierarchy : DtoIdentified
    {
        public string Text { get; set; }

        public string ShortText { get; set; }

        public OuFilialHierarchyType Type { get; set; }

        public IList<DtoFilialsHierarchy> Ous { get; set; }
    }
}
