/*
 * Validatable contract for choosing a subject in two steps: a group first, then a subject within
 * it.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Enlightenment
{
  public interface IEditSubjectView : ICanBeValidated
  {
    IList<GroupSubjectEx> GroupSubjects { set; }

    GroupSubject GroupSubject { get; set; }

    IList<DtoSubject> Subjects { set; }

    DtoSubject Subject { get; set; }
    
    /// <summary>
    /// Fires when a group is chosen, before Subjects is reloaded for that group.
    /// </summary>
    event EventHandler OnGroupSubjectSelected;
  }
}
