using System;
using GUI.Core.Documents;

namespace GUI.Core.Views.WorkersPad
{
  /// <summary>
  /// A document listing workers, identified by its title.
  /// </summary>
  public interface IWorkerListView
  {
    string Title { get;}
  }

  /// <summary>
  /// Staff overview pad showing per-job counts plus new and old worker counts.
  /// </summary>
  public interface IWorkersPadView
  {
    /// <summary>
    /// Список сущностей, представляющих собой страницу сотрудников окна кадрового состава.
    /// Каждая сущность содержит наименование, код и количество сотрудников
    /// для склада сотрудников, представленного этой сущностью
    /// </summary>
    System.Collections.Generic.IList<Contracts.DTO.WorkersPad.DtoJobsTreeItem> JobsTreeItems { set; }
    int NewWorkersCount { set; }
    int OldWorkersCount { set; }
    /// <summary>
    /// Creates a document view for a worker list under the given title.
    /// </summary>
    IDocumentView CreateWorkerListDocumentView(string title);
    /// <summary>
    /// Событие "Открыт список сотрудников склада сотрудников,
    /// представленного сущностью Contracts.DTO.WorkersPad.DtoJobsTreeItem"
    /// </summary>
    event EventHandler<Spring.WinForms.Events.EventArgs<Contracts.DTO.WorkersPad.DtoJobsTreeItem>> ShowWorkersByJob;
    /// <summary>
    /// Opens the list counted by NewWorkersCount; ShowOldWorkers does the same for OldWorkersCount.
    /// </summary>
    event EventHandler ShowNewWorkers;
    event EventHandler ShowOldWorkers;
  }
}
