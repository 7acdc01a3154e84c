// Stand-in for the application server: QueryDesignerService.
using Contracts;
using Contracts.QueryDesigner;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class QueryDesignerService : ServiceBase, IQueryDesignerService
    {
        // Members nothing calls yet.
        public Schema GetClassSchema() { throw new NotSupportedException(); }
        public IList<DtoEnumDict> GetEnum(Type enumType) { throw new NotSupportedException(); }
        public long StartQueryAsync(String query) { throw new NotSupportedException(); }
        public IList<DtoXmlDiagram> GetDiagramList() { throw new NotSupportedException(); }
        public void SaveDiagram(string diagramName, string xml) { throw new NotSupportedException(); }
        public string LoadDiagram(string diagramName) { throw new NotSupportedException(); }
        public string LoadDiagramFromFile(string fileName) { throw new NotSupportedException(); }
        public bool IsDiagramNameAvailable(string name) { throw new NotSupportedException(); }
    }
}
