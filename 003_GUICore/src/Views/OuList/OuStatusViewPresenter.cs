/*
 * Grid presenter for the list of status records of one DtoOu. Loading stores the DtoOu, sets the
 * title from its name and fetches its statuses from OuService into the grid. New rows get the
 * DtoOu's id, each edited row is validated on its own through NeedItemValidation, and saving
 * validates all rows before sending the whole grid list to OuService under that id.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.Services;
using Contracts.Utils;
using Spring.WinForms.Events;
using Spring.Validation;
using VelneLin;

namespace GUI.Core.Views.OuList
{
  public class DtoStatusList
  {
    public DtoOu Ou { get; set; }
    public IList<DtoOuStatus> Statuses { get; set; }
  }

  public class OuStatusViewPresenter : BaseGridViewPresenter<DtoOuStatus>
  {
    private DtoOu ou;
    private string titleText = "Список статусов";


    public IValidator DtoOuStatusValidator { private get; set; }

    public IOuService OuService { private get; set; }

    public OuStatusViewPresenter()
    {
      // The date, status and comment columns; Status uses dictionary cell style with choices
      // supplied by StatusesDelegate.
      Style = new ClassDisplayStyle(
        new FieldDefinition[]
          {
            new FieldDefinition("ChangeDate", "Дата", false,
                                        CellStyle.Ordinal),
            new FieldDefinition("Status", "Статус", false,
                                        CellStyle.Dictionary,
                                        StatusesDelegate),
            new FieldDefinition("Comment", "Комментарий", false),
          });
    }

    static IList<string> StatusesDelegate()
    {
      return OuStatuses.GetStatusList();
    }

    protected override void ViewAddRecordClick(object sender, EventArgs e)
    {
      // Relies on a prior load, since ou is only set in ReallyLoadDocument.
      view.AddObject(new DtoOuStatus { OuId = ou.Id });
    }

    protected override void ViewRemoveRecordClick(object sender, EventArgs<ICollection<DtoOuStatus>> e)
    {
      view.RemoveObjects(e.Data);
    }

    override public IBaseGridView<DtoOuStatus> View
    {
      set
      {
        // The base setter runs first; the null check and the icon and event setup below then use
        // the view field.
        base.View = value;
        if (view != null)
        {
          view.AddRecordToolStripItem.Image =
            IconService.GetBitmap("AddIcon");
          view.RemoveRecordToolStripItem.Image =
            IconService.GetBitmap("DeleteIcon");
          view.NeedItemValidation += OnNeedValidation;
        }
      }
    }

    public override object ReallySaveDocument()
    {
      Validate(true);
      // The whole grid list is saved for this DtoOu's id, not only changed rows.
      OuService.SaveOuStatuses(view.DataList, ou.Id);
      return null;
    }

    public override string Title
    {
      get { return titleText; }
    }

    protected override void ReallyLoadDocument(object obj)
    {
      KAssert.IsNotNull(obj);

      ou = (DtoOu)obj;
      titleText = String.Format("Статусы '{0}'", ou.Name);
      IList<DtoOuStatus> data = 
        OuService.GetStatuses(ou.Id);

      view.DataList = data;
    }

    private void OnNeedValidation(object sender,
                                           EventArgs<DtoOuStatus> e)
    {
      ValidationErrors errors = new ValidationErrors();
      DtoOuStatusValidator.Validate(e.Data, errors);
      view.SetGridErrors(e.Data, errors);
      // Any row validation counts as an edit.
      IsDirty = true;
    }

    protected override bool DoValidation(ValidationErrors errors)
    {
      // Despite its name, this becomes true once any row fails; a null or empty list leaves it
      // false, so the method returns true.
      bool valid = false;
      if (view.DataList != null)
      {
        foreach (DtoOuStatus status in view.DataList)
        {
          // Each row gets its own error set so the grid can mark that row, while the errors are
          // also merged into the overall result.
          ValidationErrors rowErrors = new ValidationErrors();
          valid |= !DtoOuStatusValidator.Validate(status, rowErrors);
          errors.MergeErrors(rowErrors);
          view.SetGridErrors(status, rowErrors);
        }
      }
      return !valid;
    }
  }
}
