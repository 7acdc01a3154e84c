/*
 * Lists mark types through SetList and returns the checked ones through CheckedList.
 */
using System.Collections.Generic;
using Contracts.DTO;

namespace GUI.Core.Views.Marks
{
    public interface IRemoveMarkTypesView
    {
        IList<DtoMarkType> CheckedList { get; }

        void SetList(IList<DtoMarkType> markTypes);
    }
}
