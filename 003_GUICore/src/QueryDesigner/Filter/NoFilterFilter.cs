/*
 * Serves properties that cannot be filtered: ShowFilter ignores its three arguments and only shows
 * a message box, while Expression always reads null and its setter discards the value.
 */
using System.Windows.Forms;
using GUI.Core.QueryDesigner.Filter.Expressions;

namespace GUI.Core.QueryDesigner.Filter
{
    /// <summary>
    /// Класс-фильтр для случая, когда фильтр вобще не нужен.
    /// </summary>
    public class NoFilterFilter : IFilter
    {
        #region IFilter Members

        public void ShowFilter(string propName, string alias, IFilterExpression exp)
        {
            MessageBox.Show("Для этого свойства нельзя использовать фильтр");
        }

        public IFilterExpression Expression
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        #endregion
    }
}
