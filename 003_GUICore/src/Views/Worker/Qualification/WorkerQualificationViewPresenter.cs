/*
 * Wraps the qualification view as an editable document with a fixed title. The view is handed to
 * the base constructor and is also kept in a read-only field.
 */
using System;
using Contracts.DTO.WorkerCard;
using Contracts;
using Contracts.Services;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Qualification
{
    public class WorkerQualificationViewPresenter : EditableDocument
    {
        readonly IWorkerQualificationView view;
        readonly string title = "Аттестации и переподготовка";

        public WorkerQualificationViewPresenter(IWorkerQualificationView view)
            : base(view)
        {
            this.view = view;
        }

        /// <summary>
        /// The title is the same constant whatever data is loaded.
        /// </summary>
        public override string Title
        {
            get { return title; }
        }

        public override object ReallySaveDocument()
        {
            throw new NotImplementedException();
        }

        protected override void ReallyLoadDocument(object obj)
        {
        }
    }
}
