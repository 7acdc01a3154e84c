/*
 * Alphabet view that raises LetterPressed with a char and shows a set-only student list.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Spring.WinForms.Events;

namespace GUI.Core.Views.AlphabetBook
{
    public interface IAlphabetBook
    {
         event EventHandler<EventArgs<char>> LetterPressed;
         IList<DtoAlphabetBook> StudentList { set; }
    }
}
