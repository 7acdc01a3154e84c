using System;

namespace GUI.Core.QueryDesigner.Windows.UI
{
    /// <summary>
    /// Состояние свернутости
    /// </summary>
    [Flags]
    public enum CollapseStates
    {
        /// <summary>
        /// Фильтр
        /// </summary>
        Filter = 1,

        /// <summary>
        /// Свойства
        /// </summary>
        Properties = 2,

        /// <summary>
        /// Главный
        /// </summary>
        Main = 4
    }
}
