/*
 * Contract for choosing the participants of a test: the view shows a class's Students beside the
 * current Participants, and raises Add or Remove with the rows the user moved.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Test;

namespace GUI.Core.Views.Test
{
  public interface ITestParticipantsView
  {
    string Code { set; }
    string Text { set; }
    string ShortText { set; }
    string Subject { set; }
    string[] Classes { set; }
    bool ReadOnly { set; }

    string SelectedClass { get; }
    IList<DtoTestParticipant> Students { set; }
    IList<DtoTestParticipant> Participants { set; }

    /// <summary>
    /// The selected class arrives both as the event argument and through SelectedClass.
    /// </summary>
    event Action<string> ClassSelected;
    event Action<IList<DtoTestParticipant>> Add;
    event Action<IList<DtoTestParticipant>> Remove;
  }
}
