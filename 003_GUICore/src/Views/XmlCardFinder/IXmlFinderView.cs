/*
 * Contract for a search form: the view exposes student name parts and document data, and raises
 * Find and GetXmlCard.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Portal;

namespace GUI.Core.Views.XmlCardFinder
{
  public interface IXmlFinderView
  {
    string StudentFamily { get; }

    string StudentName { get; }

    string StudentSurname { get; }
    
    string DocSeria { get; }

    string DocNumber { get; }

    IList<DtoRequestedStudent> Students { set; }

    event Action Find;
    event Action<DtoRequestedStudent> GetXmlCard;

    /// <summary>
    /// Shows a text with the given caption.
    /// </summary>
    void ShowMessage(string s, string caption);
  }
}
