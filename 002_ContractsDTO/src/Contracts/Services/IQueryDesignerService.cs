using System;
using System.Collections.Generic;
using Contracts.QueryDesigner;

namespace Contracts.Services
{
    /// <summary>
    /// Building and running custom queries, and storing diagrams of them.
    /// </summary>
    public interface IQueryDesignerService
    {
        /// <summary>
        /// Доступная схема
        /// </summary>
        Schema GetClassSchema();

        /// <summary>
        /// Получить перечисление значений для перечисления
        /// </summary>
        IList<DtoEnumDict> GetEnum(Type enumType);

        /// <summary>
        /// Запуск запроса асинхронно
        /// </summary>
        long StartQueryAsync(String query);

        IList<DtoXmlDiagram> GetDiagramList();

        void SaveDiagram(string diagramName, string xml);

        string LoadDiagram(string diagramName);

        string LoadDiagramFromFile(string fileName);

        /// <summary>
        /// Used before SaveDiagram so an existing diagram is not overwritten.
        /// </summary>
        bool IsDiagramNameAvailable(string name);
    }
}
