/*
 * Lets users enter new workers one at a time into an in-memory list and then send the whole list
 * to the worker service in one save. The constructor connects the view's button events to the
 * handlers below. collectInfo copies the form fields into a DtoNewWorker, and setInfo copies them
 * back into the form. Editing loads a list item into the form and keeps it as CurrentWorker, so
 * that saving the edit writes the form back into that same object. ReallyLoadDocument fills the
 * dropdowns and the grid layout and binds the list to the view.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts;
using Contracts.Services;
using Spring.WinForms.Events;
using Spring.Validation;
using Client;
using Contracts.DTO.Dictionaries;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Services.RefreshFilters;
using VelneLin;

namespace GUI.Core.Views.NewWorkers
{
  public class NewWorkersViewPresenter : EditableDocument
  {    
    private const string title = "Добавление новых работников";
    private readonly INewWorkersView view;
    
    public NewWorkersViewPresenter(INewWorkersView view) : base(view)
    {
      this.view = view;
      view.AddNewWorkerClick += AddNewWorker;
      view.EditNewWorkerClick += EditNewWorker;
      view.RemoveWorkerClick += RemoveWorker;
      view.SaveEditedWorkerClick += SaveEditedWorker;
      view.SaveWorkersClick += SaveWorkers;
    }

    public IViewService ViewService { private get; set; }

    public IDictionaryService DictionaryService { private get; set; }

    /// <summary>
    /// A BindingList, so the grid bound to it in ReallyLoadDocument picks up each Add, Remove and
    /// Clear without being given the list again.
    /// </summary>
    readonly BindingList<DtoNewWorker> newWorkers = new BindingList<DtoNewWorker>();

    private void SaveWorkers(object sender, EventArgs e)
    {
      // If this call throws, the clear and dirty reset below never run, so the entered workers
      // stay in the list.
      workerService.SaveNewWorkers(newWorkers);
      ViewService.RefreshByFilters(RefreshFilterExtensions.NewWorkerFilters);
      newWorkers.Clear();
      IsDirty = false;
    }

    private void SaveEditedWorker(object sender, EventArgs e)
    {
      // Only valid after EditNewWorker has set currentWorker.
      KAssert.IsNotNull(currentWorker);
      if (Validate(false))
      {
        // Passing the existing object overwrites its fields in place, so the item already in
        // newWorkers is updated without being added again.
        collectInfo(currentWorker);
        CurrentWorker = null;
        ViewService.RefreshByFilters(RefreshFilterExtensions.NewWorkerFilters);
        CleanView();
      }
    }

    private void RemoveWorker(object sender, EventArgs<IList<DtoNewWorker>> e)
    {
      KAssert.IsNotNull(e.Data);
      // Items that are not in the list are skipped, because Remove just returns false for them.
      foreach (var x in e.Data)
      {
        newWorkers.Remove(x);
      }
    }

    private void EditNewWorker(object sender, EventArgs<DtoNewWorker> e)
    {
      KAssert.IsNotNull(e.Data);
      setInfo(e.Data);
      CurrentWorker = e.Data;     
      view.IsSaveEditedWorkerEnabled = true;
      // Marks the document dirty as soon as editing starts, even before any field changes.
      IsDirty = true;
    }

    private void AddNewWorker(object sender, EventArgs e)
    {
      if (Validate(false))
      {
        // A null argument makes collectInfo create a new object, so each add stays separate from
        // the workers already in the list.
        DtoNewWorker worker = collectInfo(null);        
        AddWorkerToList(worker);
        CleanView();
      }
    }

    private void CleanView()
    {
      view.CleanView();
      view.IsSaveEditedWorkerEnabled = false;
    }

    private void AddWorkerToList(DtoNewWorker worker)
    {
      newWorkers.Add(worker);      
      IsDirty = true;
    }


    public override object ReallySaveDocument()
    {
      // SaveWorkers ignores both of its arguments, so passing the list as the sender has no
      // effect.
      SaveWorkers(newWorkers, null);
      return null;
    }

    public override string Title
    {
      get { return title; }
    }

    private IWorkerService workerService;
    public IWorkerService WorkerService
    {
      set { workerService = value; }
    }

    private EnumDict<Sex, SexEx> sexTypes;

    public Spring.Validation.IValidator NewWorkerValidator { set; private get; }

    private DtoNewWorker currentWorker;
    public DtoNewWorker CurrentWorker
    {
      get { return currentWorker; }
      set { currentWorker = value; }
    }

    
    protected override bool DoValidation(ValidationErrors errors)
    {      
      // Validation checks a throwaway copy of the current form contents, not currentWorker. It
      // also sets the dirty flag whether or not validation passes.
      var worker = collectInfo(null);
      IsDirty = true;
      return NewWorkerValidator.Validate(worker, errors);      
    }

    private DtoNewWorker collectInfo(DtoNewWorker result)
    {
      if (result == null)
        result = new DtoNewWorker();
      result.Birthdate = view.Birthdate;
      result.Birthplace = view.Birthplace;
      result.Citizenship = view.CitizenshipType;
      result.DocumentGivenBy = view.DocumentGivenBy;
      result.DocumentGivenDate = view.DocumentGivenDate;
      result.DocumentNumber = view.DocumentNumber;
      result.DocumentSeria = view.DocumentSeria;
      result.DocumentType = view.DocumentType;
      result.EducationType = view.EducationType;
      result.Family = view.Family;
      result.MaritalStatusType = view.MaritalStatusType;
      result.Name = view.Name;
      result.RegistryNumber = view.RegistryNumber;
      result.Sex = view.Sex;
      result.Surname = view.Surname;
      result.YoungWorker = view.YoungWorker;
      return result;
    }

    private void setInfo(DtoNewWorker result)
    {
      view.Birthdate = result.Birthdate;
      view.Birthplace = result.Birthplace;
      view.CitizenshipType = result.Citizenship;
      view.DocumentGivenBy = result.DocumentGivenBy;
      view.DocumentGivenDate = result.DocumentGivenDate;
      view.DocumentNumber = result.DocumentNumber;
      view.DocumentSeria = result.DocumentSeria;
      view.DocumentType = result.DocumentType;
      view.EducationType = result.EducationType;
      view.Family = result.Family;
      view.MaritalStatusType = result.MaritalStatusType;
      view.Name = result.Name;
      view.RegistryNumber = result.RegistryNumber;
      view.Sex = result.Sex;
      view.Surname = result.Surname;
      view.YoungWorker = result.YoungWorker;     
    }

    protected override void ReallyLoadDocument(object obj)
    {
      // The document is read-only unless the user holds the NewWorkers privilege.
      IsReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(new Privilege[] { Privilege.NewWorkers });
      view.MaritalStatusTypeList = DictionaryService.GetStrings<MaritalStatusType>();
      view.CitizenshipTypeList = DictionaryService.GetStrings<CitizenshipType>();
      view.EducationTypeList = DictionaryService.GetEnum<EducationType, EducationTypeEx>();
      var documentTypes = DictionaryService.GetEnum<DocumentType, DocumentTypeEx>();
      view.DocumentTypes = documentTypes;
      sexTypes = DictionaryService.GetEnum<Sex, SexEx>();
      // The string entries set grid captions by property name. The two FieldDefinitions show Sex
      // and DocumentType as dictionary text, looked up by Key and shown by Text.
      view.Style = new ClassDisplayStyle(new object[]
      {
        "Fio: caption = ФИО",
        new FieldDefinition("Sex", "Пол", true, CellStyle.Dictionary, sexTypes, "Key", "Text"),
        new FieldDefinition("DocumentType", "Документ", true, CellStyle.Dictionary, documentTypes, "Key", "Text"),
        "DocumentSeria:caption = Серия",
        "DocumentNumber:caption = Номер"
      });
      view.WorkerList = newWorkers;
      // The save-edit button stays disabled until EditNewWorker picks a worker. CleanView disables
      // it again after each add or edit.
      view.IsSaveEditedWorkerEnabled = false;      
    }
  }
}
