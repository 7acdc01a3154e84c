/*
 * An editable document with no fields and an empty title. Loading ignores its argument, and saving
 * returns the inherited savedObj unchanged.
 */
using GUI.Core.Documents;

namespace GUI.Core.Views.Orders.Student
{
    public class EmptyOrderViewPresenter : EditableDocument
    {
        protected override void ReallyLoadDocument(object obj)
        {
            
        }

        #region Overrides of EditableDocument

        public override string Title
        {
            get { return string.Empty; }
        }
        
        public override object ReallySaveDocument()
        {
            return savedObj;
        }

        #endregion
    }
}
