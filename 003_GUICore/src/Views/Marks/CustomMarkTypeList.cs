/*
 * Wraps a settable list of mark types as one object.
 */
using System.Collections.Generic;
using System.Collections;
using Contracts.DTO;

namespace GUI.Core.Views.Marks
{
    public class CustomMarkTypeList
    {        
        public IList<DtoMarkType> MarkTypes { get; set; }
        

    }
}
