/*
 * Presenter for editing a name-change order. ReallyLoadDocument pushes a DtoNameChangeOrder into
 * the view, and CollectInfo reads the view back into the DTO with its text trimmed. DoValidation
 * runs the injected validator on the collected DTO. It sets IsDirty by comparing the DTO with
 * savedObj. The embedded document editor takes part in two ways: when its validity changes the
 * form is validated again, and when the document type changes it is reloaded. ReallyLoadDocument
 * calls dictionaryService, so DictionaryService must be injected before a document is loaded.
 */
using System;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Orders.Student.NameChangeOrder {
  public class NameChangeOrderViewPresenter : EditableDocument {

    #region Public

    private const string title = "Приказ о смене фамилии";

    /// <summary>
    /// Валидатор для DTO.
    /// </summary>
    private IValidator validator;

    private readonly INameChangeOrderView view;

    private DtoNameChangeOrder dto;
    
    /// <summary>
    /// The handlers subscribed here use dto, which ReallyLoadDocument assigns.
    /// </summary>
    public NameChangeOrderViewPresenter(INameChangeOrderView view) : base(view) {
      this.view = view;
      view.DocumentTypeChanged += view_DocumentTypeChanged;
      view.EditDocumentDocument.IsValidChanged += EditDocumentDocument_IsValidChanged;
    }

    void EditDocumentDocument_IsValidChanged(object sender, EventArgs e) {
      Validate(false);
    }

    /// <summary>
    /// True while ReallyLoadDocument fills the view, so events raised by those setters do not copy
    /// half-filled fields back into dto.
    /// </summary>
    private bool isSettingData = false;

    /// <summary>
    /// Collecting first keeps the user's other edits. Only the document type is then replaced, and
    /// the editor is reloaded with it.
    /// </summary>
    void view_DocumentTypeChanged(object sender, EventArgs e) {
      if (!isSettingData) {
        CollectInfo(this.dto);
        dto.NewDocument.DocumentType = view.NewDocumentType;
        view.EditDocumentDocument.LoadDocument(dto.NewDocument);
      }
    }

    #endregion Public

    #region Инъекции зависимостей

    private IDictionaryService dictionaryService;
    /// <summary>
    /// Сервис справочников.
    /// </summary>
    public IDictionaryService DictionaryService {
      set { dictionaryService = value; }
    }

    /// <summary>
    /// Инъекция валидатора DTO.
    /// </summary>
    public IValidator DtoNameChangeOrderValidator {
      set { validator = value; }
    }

    #endregion

    #region Валидация
    /// <summary>
    /// Валидируем данные формы.
    /// </summary>
    protected override bool DoValidation(ValidationErrors errors) {
      // Stays true while data is being set, because no collection happens then and only the errors
      // decide the result.
      bool res = true;
      if (!isSettingData) {
        res = CollectInfo(this.dto);
        validator.Validate(this.dto, errors);
        IsDirty = !dto.Equals(savedObj);
      }
      // The form is valid only if the editor saved without an exception and no errors were
      // recorded.
      if (errors.IsEmpty) return res;
      return false;
    }
    #endregion

    #region Сбор информации

    /// <summary>
    /// Returns false when the editor's SaveDocument throws IxmenexValidationException. In that case
    /// NewDocument keeps its previous value, while the remaining fields are still copied.
    /// </summary>
    private bool CollectInfo(DtoNameChangeOrder dtoOrder) {
      bool isValid = true;
      try {
        dtoOrder.NewDocument = (DtoDocument)view.EditDocumentDocument.SaveDocument();
      }
      catch (IxmenexValidationException) {
        isValid = false;
      }

      dtoOrder.SubmitDate = view.SubmitDate;
      dtoOrder.NewFio.Family = view.FioFamily.Trim();
      dtoOrder.NewFio.Name = view.FioName.Trim();
      dtoOrder.NewFio.Surname = view.FioSurname.Trim();
      dtoOrder.WorkerFio = view.WorkerFio.Trim();
      dtoOrder.WorkerPosition = view.WorkerPosition.Trim();
      return isValid;
    }
    #endregion

    #region Документ

    protected override void ReallyLoadDocument(object obj) {
      KAssert.IsNotNull(obj);
      KAssert.IsNotNull(obj as DtoNameChangeOrder);
      this.dto = (DtoNameChangeOrder)obj;
      isSettingData = true;
      // The same dictionary feeds both the type selector and the document DTO.
      EnumDict<DocumentType, DocumentTypeEx> documentTypes = dictionaryService.GetEnum<DocumentType, DocumentTypeEx>();
      view.DocumentTypes = documentTypes;
      dto.NewDocument.DocTypes = documentTypes;
      // If this setter raises DocumentTypeChanged, isSettingData makes the handler skip it.
      view.NewDocumentType = dto.NewDocument.DocumentType;

      // формулируем ФИО
      view.FioFamily = dto.NewFio.Family;
      view.FioName = dto.NewFio.Name;
      view.FioSurname = dto.NewFio.Surname;

      view.SubmitDate = dto.SubmitDate;
      view.EditDocumentDocument.LoadDocument(dto.NewDocument);
      view.WorkerFio = dto.WorkerFio;
      view.WorkerPosition = dto.WorkerPosition;
      isSettingData = false;
    }

    public override string Title {
      get { return title; }
    }

    /// <summary>
    /// After validation, the current view values are collected into savedObj, and dto is returned.
    /// </summary>
    public override object ReallySaveDocument() {
      Validate(true);
      this.CollectInfo((DtoNameChangeOrder) savedObj);
      return dto;
    }
    #endregion
  }
}
