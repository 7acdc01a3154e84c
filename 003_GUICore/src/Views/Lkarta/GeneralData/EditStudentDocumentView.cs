/*
 * Student-specific document editor view that reuses EditDocumentView and passes it a fixed
 * presenter name string.
 */
using GUI.Core.Views.Lkarta.GeneralData;

namespace GUI.Core.Views.Orders.Student.NameChangeOrder
{
  public class EditStudentDocumentView : EditDocumentView
  {
    public EditStudentDocumentView() : base("EditStudentDocumentViewPresenter") {
    }
  }
}
