/*
 * Turns a diagram of class shapes on a Netron graph control into query text, and saves and loads
 * that diagram as XML. Shapes are joined by property-to-class connections, and the query is built
 * from a select list, a from list with joins, and a where list. The constructor subscribes to the
 * view's events. Graph changes rewrite the query only while the view is in designer mode, and
 * editing the text by hand turns that mode off. Loading rebuilds shapes, then connections, then
 * the alias counters. ReallyLoadDocument must run before saving, because the save paths read the
 * dto it assigns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Contracts.QueryDesigner;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.QueryDesigner.Windows.UI;
using GUI.Core.Services;
using Netron.GraphLib;
using GUI.Core.QueryDesigner.DiagramSerializer;
using GUI.Core.QueryDesigner.Filter;
using GUI.Core.QueryDesigner.Filter.Expressions;
using Shape = Netron.GraphLib.Shape;
using SortDirection = Netron.GraphLib.SortDirection;

namespace GUI.Core.QueryDesigner.Windows
{
    public class QueryDesignerViewPresenter : Documents.Document
    {
        private readonly IQueryDesignerView view;
        private string title;
        /// <summary>
        /// Highest alias number used so far for each alias prefix. GetPrefix adds one to it, and
        /// LoadDiagram rebuilds it from the loaded shapes.
        /// </summary>
        private IDictionary<string, int> aliases = new Dictionary<string, int>();
        /// <summary>
        /// True only while setQuery writes generated text into the view. Any QueryChanged raised
        /// meanwhile is then treated as caused by the presenter, not by a user edit.
        /// </summary>
        private bool writingQuery;
        /// <summary>
        /// Descriptor of the open diagram, assigned in ReallyLoadDocument. Save As later updates
        /// its Name and Description.
        /// </summary>
        private DtoXmlDiagram dto;
        /// <summary>
        /// Class schema cache, filled on first use by the Schema property.
        /// </summary>
        private Schema schema;

        #region Services

        public IQueryDesignerViewService QueryDesignerViewService { private get; set; }
        public IQueryDesignerService QueryDesignerService { private get; set; }
        public IViewService ViewService { private get; set; }
        public IIconService IconService { private get; set; }

        #endregion

        /// <summary>
        /// Wires the view's toolbar and text events and the graph control's QueryChanged and
        /// DragDrop to the handlers below. The services are set later through the properties, so no
        /// handler uses them here.
        /// </summary>
        public QueryDesignerViewPresenter(IQueryDesignerView view)
        {
            this.view = view;
            this.view.WriteQuery += writeQuery;
            this.view.StartQuery += startQuery;
            this.view.QueryChanged += queryChanged;
            this.view.SaveDiagram += saveDiagram;
            this.view.SaveAsDiagram += saveAsDiagram;
            this.view.OpenDiagram += openDiagram;
            this.view.GraphControl.QueryChanged += setQuery;
            ((Control) this.view.GraphControl).DragDrop += dragDrop;
        }

        /// <summary>
        /// Only string drag data is handled, and it is read as a class name. The drop position
        /// arrives in screen coordinates, so it is converted to the graph control's client
        /// coordinates before the shape is placed.
        /// </summary>
        private void dragDrop(object sender, DragEventArgs e)
        {
            var className = e.Data.GetData(typeof (string)) as string;
            if (className != null)
            {
                var dropPoint = ((Control) view.GraphControl).PointToClient(new Point(e.X, e.Y));
                AddClass(className, dropPoint);
            }
        }

        /// <summary>
        /// Regenerates the text from the graph, but only while the view is in designer mode;
        /// setQuery checks the same flag again.
        /// </summary>
        private void writeQuery()
        {
            if (view.DesigningQuery)
                setQuery();
        }

        /// <summary>
        /// Runs whatever text the view currently shows, generated or hand-edited, under the
        /// document title.
        /// </summary>
        private void startQuery()
        {
            QueryDesignerViewService.StartQuery(Title, view.Query);
        }

        /// <summary>
        /// A change made outside setQuery counts as a hand edit and leaves designer mode. After
        /// that, graph changes no longer overwrite the text the user typed.
        /// </summary>
        private void queryChanged()
        {
            if (!writingQuery)
                view.DesigningQuery = false;
        }

        private void saveDiagram()
        {
            // An empty description marks a diagram that has not been saved under a name yet, so
            // Save As is used. Otherwise the user must confirm the overwrite, and Cancel is the
            // default button.
            if (String.IsNullOrEmpty(dto.Description))
                saveAsDiagram();
            else if (view.MessageBox("Перезаписать запрос ?",
                                     MessageBoxButtons.OKCancel,
                                     MessageBoxIcon.Exclamation,
                                     MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                SaveDiagram(dto);
            }
        }

        private void saveAsDiagram()
        {
            // The dialog edits a copy, so cancelling it, or refusing to overwrite, leaves dto and
            // the title unchanged.
            var askDto = new DtoXmlDiagram {Name = dto.Name, Description = dto.Description};
            if (ViewService.ShowModal("AskDiagramNameView", askDto, "Сохранение запроса") == DialogResult.OK)
                if (QueryDesignerService.IsDiagramNameAvailable(askDto.Name) ||
                    view.MessageBox(String.Format("Запрос с именем '{0}' уже существует, перезаписать ?", askDto.Name),
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    // Only after the save succeeds are the chosen name and description copied
                    // back. The document title then follows the new name.
                    SaveDiagram(askDto);
                    dto.Name = askDto.Name;
                    dto.Description = askDto.Description;
                    title = askDto.Name;
                }
        }

        private void SaveDiagram(DtoXmlDiagram dtoXmlDiagram)
        {
            // In designer mode the query is regenerated from the graph. Otherwise the hand-edited
            // text is stored as it is, which lets LoadDiagram tell the two cases apart later.
            var diagram = new XmlDiagram()
                              {
                                  Description = dtoXmlDiagram.Description,
                                  Query = view.DesigningQuery ? makeQuery() : view.Query,
                                  ConnectionList = getConnections(),
                                  Shapes = getShapes()
                              };
            var xmlSerializer = new XmlSerializer(typeof (XmlDiagram));
            using (var strWriter = new StringWriter())
            {
                // The diagram is serialized into a string, handed to the service under the chosen
                // name, and the diagram list in the designer pad is refreshed.
                xmlSerializer.Serialize(strWriter, diagram);
                QueryDesignerService.SaveDiagram(dtoXmlDiagram.Name, strWriter.ToString());
                ViewService.RefreshDiagramListInQueryDesignerPad();
            }
        }

        private void openDiagram(string filename)
        {
            var content = QueryDesignerService.LoadDiagramFromFile(filename);
            // The file name without its extension becomes the diagram name, and the file content
            // becomes the XML that ReallyLoadDocument passes to LoadDiagram.
            LoadDocument(new DtoXmlDiagram {Name = Path.GetFileNameWithoutExtension(filename), Xml = content});
        }

        private void setQuery()
        {
            if (!view.DesigningQuery)
                return;
            // The flag brackets the assignment so that queryChanged does not switch designer mode
            // off for text the presenter wrote itself.
            writingQuery = true;
            view.Query = makeQuery();
            writingQuery = false;
        }

        /// <summary>
        /// Resets the view for the given diagram descriptor: designer mode on, toolbar icons set,
        /// and the graph cleared with NewDiagram. A descriptor with no XML therefore opens as an
        /// empty diagram in designer mode.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
            KAssert.IsNotNull(obj);
            dto = (DtoXmlDiagram) obj;
            title = dto.Name;

            view.DesigningQuery = true;
            view.WriteQueryIcon = IconService.GetBitmap("WriteQueryIcon");
            view.ExecuteQueryIcon = IconService.GetBitmap("StartQueryIcon");
            view.OpenDiagramIcon = IconService.GetBitmap("OpenDiagramIcon");
            view.SaveDiagramIcon = IconService.GetBitmap("SaveDiagramIcon");
            view.SaveAsDiagramIcon = IconService.GetBitmap("SaveDiagramIcon");
            view.GraphControl.NewDiagram(false);

            if (!string.IsNullOrEmpty(dto.Xml))
                LoadDiagram();
        }

        /// <summary>
        /// Shapes must be created before connections, because loadConnections finds its endpoints
        /// among the connectors of shapes already on the graph.
        /// </summary>
        private void LoadDiagram()
        {
            using (var strReader = new StringReader(dto.Xml))
            {
                var xmlSerializer = new XmlSerializer(typeof (XmlDiagram));
                var diagram = (XmlDiagram) xmlSerializer.Deserialize(strReader);
                dto.Description = diagram.Description;
                loadShapes(diagram);
                loadConnections(diagram);
                view.Query = diagram.Query;
                // Designer mode is restored only if the saved text equals the query regenerated
                // from the loaded graph. A hand-edited query keeps its text, and the view stays
                // out of designer mode.
                view.DesigningQuery = diagram.Query == makeQuery();
            }
            // Rebuilds the alias counters from the loaded shapes so that new shapes do not reuse a
            // number. For example, with AliasPrefix "Doc", the aliases "Doc1" and "Doc3" leave
            // aliases["Doc"] = 3, and the next GetPrefix returns "Doc4".
            aliases = new Dictionary<string, int>();
            foreach (Shape t in view.GraphControl.Shapes)
            {
                if (t != null && t is ValvalixObjectShape)
                {
                    var shape = (ValvalixObjectShape) t;
                    // The prefix length comes from AliasPrefix, and the rest of the alias is read
                    // as the number.
                    var prefix = shape.Alias.Substring(0, shape.AliasPrefix.Length);
                    var i = Convert.ToInt32(shape.Alias.Substring(prefix.Length));
                    if (aliases.ContainsKey(prefix))
                    {
                        if (aliases[prefix] < i)
                            aliases[prefix] = i;
                    }
                    else
                        aliases[prefix] = i;
                }
            }
        }

        /// <summary>
        /// Each saved connection is matched by text keys. The source is a property connector whose
        /// property name, from GetPropertyName, and whose owner key "ClassFullName.Alias" both
        /// match. The target is a class connector whose shape key matches ShapeTo. When several
        /// connectors match, the last one found wins. A connection is skipped if either end is not
        /// found.
        /// </summary>
        private void loadConnections(XmlDiagram diagram)
        {
            foreach (QDConnectionInfo info in diagram.ConnectionList)
            {
                QDPropertyConnector propertyToConnect = null;
                QDClassConnector classToConnect = null;
                foreach (Shape shape in view.GraphControl.Shapes)
                {
                    var valvalixObjectShape = shape as ValvalixObjectShape;
                    if (valvalixObjectShape != null)
                        foreach (Connector connector in valvalixObjectShape.Connectors)
                        {
                            if (connector is QDPropertyConnector)
                            {
                                var qdPropertyConnector = (QDPropertyConnector) connector;
                                if (info.PropertyFrom == GetPropertyName(qdPropertyConnector.Property)
                                    &&
                                    info.ShapeFrom == String.Format("{0}.{1}",
                                                                    qdPropertyConnector.Property.Owner.ClassFullName,
                                                                    qdPropertyConnector.Property.Owner.Alias))
                                {
                                    propertyToConnect = qdPropertyConnector;
                                }
                            }
                            else if (connector is QDClassConnector)
                            {
                                var qdClassConnector = (QDClassConnector) connector;
                                if (info.ShapeTo ==
                                    String.Format("{0}.{1}", qdClassConnector.Shape.ClassFullName,
                                                  qdClassConnector.Shape.Alias))
                                {
                                    classToConnect = qdClassConnector;
                                }
                            }
                        }
                }
                if (propertyToConnect != null && classToConnect != null)
                {
                    var connection =
                        view.GraphControl.AddConnection(
                            propertyToConnect, classToConnect);
                    // The saved join type is applied only when the graph control returns a
                    // QDConnection.
                    if (connection is QDConnection)
                        ((QDConnection) connection).JoinType = info.JoinType;
                }
            }
        }

        /// <summary>
        /// Gives the name used as the key for a property when saving and loading. It is the first
        /// alias of the property's metadata when metadata exists, and PropertyName otherwise. Both
        /// directions call this same method, so saved keys match on load.
        /// </summary>
        private static string GetPropertyName(ClassProperty property)
        {
            return property.Property == null ? property.PropertyName : property.Property.Aliases.First();
        }

        /// <summary>
        /// Asks the service for the schema once, then returns the cached instance.
        /// </summary>
        private Schema Schema
        {
            get
            {
                if (schema == null)
                    schema = QueryDesignerService.GetClassSchema();
                return schema;
            }
        }

        /// <summary>
        /// Rebuilds each saved shape from the schema entry for its class. The saved position and
        /// alias are set directly, without GetPrefix, so the counters stay untouched until
        /// LoadDiagram recomputes them.
        /// </summary>
        private void loadShapes(XmlDiagram diagram)
        {
            foreach (ValvalixObjectShapeInfo info in diagram.Shapes)
            {
                var metadata = Schema[info.ClassTypeName];
                var shape = CreateShape(metadata);
                shape.X = info.X;
                shape.Y = info.Y;
                shape.Alias = info.Alias;
                foreach (ClassProperty property in shape.ClassProperties)
                {
                    // A property is ticked again when its key was saved, except for list
                    // properties, which are never checked here.
                    if (info.SelectedProperties.Contains(GetPropertyName(property))
                        && !(property.Property is ListPropertyMetadata))
                    {
                        property.Checked = true;
                    }
                }
                view.GraphControl.AddShape(shape, new Point(Convert.ToInt32(shape.X), Convert.ToInt32(shape.Y)));
                foreach (FilterInfo filterInfo in info.Filters)
                {
                    IFilter filter = null;
                    // A filter with no property name gets a null IFilter. Otherwise the filter for
                    // the property's type is taken from the shape's class metadata.
                    if (!String.IsNullOrEmpty(filterInfo.PropertyName))
                        filter = QueryDesignerViewService.GetFilter(metadata[filterInfo.PropertyName].PropertyType);
                    var filterToAdd = new QDClassFilter(shape, filterInfo.PropertyName, filter,
                                                        (IFilterExpression) filterInfo.Expression);
                    shape.FilterCollection.Add(filterToAdd);
                }
            }
        }

        /// <summary>
        /// Keeps only QDConnection instances. Other connection types on the graph are not saved.
        /// </summary>
        private List<QDConnectionInfo> getConnections()
        {
            var connectionInfoList = new List<QDConnectionInfo>();
            foreach (Connection connection in view.GraphControl.Connections)
            {
                if (connection is QDConnection)
                    connectionInfoList.Add(new QDConnectionInfo((QDConnection) connection));
            }
            return connectionInfoList;
        }

        /// <summary>
        /// Records every ValvalixObjectShape with its checked properties, keyed by GetPropertyName,
        /// and its class filters. Other shape types are not saved.
        /// </summary>
        private List<ValvalixObjectShapeInfo> getShapes()
        {
            var shapesList = new List<ValvalixObjectShapeInfo>();
            foreach (Shape shape in view.GraphControl.Shapes)
            {
                if (shape is ValvalixObjectShape)
                {
                    var valvalixObjectShape = (ValvalixObjectShape) shape;
                    var info = new ValvalixObjectShapeInfo(valvalixObjectShape);
                    shapesList.Add(info);
                    foreach (ClassProperty property in valvalixObjectShape.ClassProperties.CheckedItems)
                    {
                        info.SelectedProperties.Add(GetPropertyName(property));
                    }
                    foreach (QDClassFilter filter in valvalixObjectShape.FilterCollection)
                    {
                        info.Filters.Add(new FilterInfo(filter));
                    }
                }
            }
            return shapesList;
        }

        /// <summary>
        /// Returns the shape's prefix followed by the next counter value for that prefix, and
        /// records it. For example, "Doc" with no entry gives "Doc1" and stores 1; the next call
        /// gives "Doc2".
        /// </summary>
        private string GetPrefix(ValvalixObjectShape shape)
        {
            var prefix = shape.AliasPrefix;
            var number = 1;
            if (aliases.ContainsKey(prefix))
            {
                number = aliases[prefix] = aliases[prefix] + 1;
            }
            else
            {
                aliases.Add(prefix, number);
            }
            return prefix + number;
        }

        /// <summary>
        /// Each part carries its own leading keyword and spacing, so plain concatenation gives
        /// "выбрать … из … где …". An empty part contributes nothing.
        /// </summary>
        public string makeQuery()
        {
            var query = new StringBuilder();
            query.Append(makeSelectList());
            query.Append(makeFromList());
            query.Append(makeWhereList());
            return query.ToString();
        }

        /// <summary>
        /// Shapes are sorted by the connection count on each shape's BottomConnector, in ascending
        /// order, so shapes with fewer connections there are visited first and start the join
        /// chains. objectShapes holds the shapes not yet emitted. Each shape written, and each
        /// shape processShape pulls in, is removed from it, so every shape appears at most once.
        /// Component shapes are skipped because they are rendered through their owner.
        /// </summary>
        private string makeFromList()
        {
            var resultSql = new StringBuilder();
            view.GraphControl.Shapes.Sort("BottomConnector.ConnectionsCount", SortDirection.Ascending);
            var objectShapes = new List<ValvalixObjectShape>(view.GraphControl.Shapes.Cast<ValvalixObjectShape>());
            foreach (ValvalixObjectShape shape in view.GraphControl.Shapes)
            {
                if (objectShapes.Contains(shape) && !shape.ClassMetadata.IsComponent)
                {
                    var connString = new StringBuilder();
                    processShape(connString, objectShapes, shape);
                    resultSql.Append(shape.MakeFullClassName());
                    resultSql.Append(connString);
                    resultSql.Append(", ");
                    objectShapes.Remove(shape);
                }
            }
            // The keyword is added only when at least one entry exists, and the trailing ", " is
            // trimmed. With two unconnected shapes the result is " из A, B", where A and B are the
            // full class names.
            if (resultSql.ToString() != String.Empty)
                resultSql.Insert(0, " из ");
            return resultSql.ToString().TrimEnd(new[] {',', ' '});
        }

        /// <summary>
        /// Emits the joins that start at this shape. A Connect join becomes " соединить с
        /// alias.property targetAlias" and continues from the target. A SubclassSelect join adds
        /// the target as a separate comma-separated from-entry with its own joins. The Contains
        /// check stops a shape that is already emitted from being visited again, so cycles end.
        /// </summary>
        private static void processShape(StringBuilder connStringBuilder, IList<ValvalixObjectShape> objectShapes,
                                         ValvalixObjectShape shape)
        {
            IList<QDConnection> connections = shape.GetConnectionsByJoinType(JoinType.Connect);
            IList<QDConnection> subclasses = shape.GetConnectionsByJoinType(JoinType.SubclassSelect);

            foreach (QDConnection clause in connections)
            {
                var propertyConnected = (QDPropertyConnector) clause.From;
                var classConnected = (QDClassConnector) clause.To;
                if (propertyConnected != null
                    && classConnected != null
                    && objectShapes.Contains(classConnected.Shape))
                {
                    var str = String.Format(" соединить с {0}.{1} {2}", shape.Alias,
                                            propertyConnected.Property.Property.Name, classConnected.Shape.Alias);
                    connStringBuilder.Append(str);
                    // The target is removed and then its own joins are emitted, so a chain A→B→C
                    // becomes one continuous join sequence.
                    objectShapes.Remove(classConnected.Shape);
                    processShape(connStringBuilder, objectShapes, classConnected.Shape);
                }
            }
            foreach (QDConnection clause in subclasses)
            {
                var classConnected = (QDClassConnector) clause.To;
                if (classConnected != null
                    && objectShapes.Contains(classConnected.Shape)
                    && !classConnected.Shape.ClassMetadata.IsComponent)
                {
                    var connString = new StringBuilder();
                    // The target is removed before recursing, so the subclass's own joins cannot
                    // come back to it.
                    objectShapes.Remove(classConnected.Shape);
                    processShape(connString, objectShapes, classConnected.Shape);
                    connStringBuilder.Append(", ");
                    connStringBuilder.Append(classConnected.Shape.MakeFullClassName());
                    connStringBuilder.Append(connString);
                }
            }
        }

        /// <summary>
        /// Joins filter expressions with " и ": first each non-component shape's own filter, then
        /// the filters of the component shapes it connects to. In a component filter, the
        /// component's alias is replaced by the connecting property name and prefixed with the
        /// owner's alias. For example, "Addr1.City = 1" over property Address of Doc1 becomes
        /// "Doc1.Address.City = 1".
        /// </summary>
        private string makeWhereList()
        {
            var whereClause = new StringBuilder();

            foreach (ValvalixObjectShape shape in view.GraphControl.Shapes)
            {
                if (!shape.ClassMetadata.IsComponent)
                {
                    var exp = shape.FilterExpression.GetExpressionString();
                    if (!string.IsNullOrEmpty(exp))
                    {
                        whereClause.Append(exp);
                        whereClause.Append(" и ");
                    }
                    foreach (QDConnection connection in shape.Connections)
                    {
                        var shapeTo = (QDClassConnector) connection.To;
                        var connFrom = (QDPropertyConnector) connection.From;
                        if (shapeTo.Shape.ClassMetadata.IsComponent)
                        {
                            var expression = shapeTo.Shape.FilterExpression.GetExpressionString()
                                .Replace(shapeTo.Shape.Alias,
                                         connFrom.Property.PropertyName);
                            if (!string.IsNullOrEmpty(expression))
                            {
                                whereClause.AppendFormat("{0}.{1} и ", shape.Alias,
                                                         expression);
                            }
                        }
                    }
                }
            }
            // A non-empty connection expression goes after the last " и ", which joins it to the
            // rest. Otherwise that trailing " и " is removed. For example, "X и Y и " becomes "X и
            // Y", and then " где X и Y".
            var connExpression = view.GraphControl.ConnectionExpression.GetExpressionString();
            if (!string.IsNullOrEmpty(connExpression))
                whereClause.Append(connExpression);
            else if (!string.IsNullOrEmpty(whereClause.ToString()))
                whereClause.Remove(whereClause.ToString().LastIndexOf(" и "), 3);
            if (!string.IsNullOrEmpty(whereClause.ToString()))
                whereClause.Insert(0, " где ");
            return whereClause.ToString();
        }

        /// <summary>
        /// Collects the selected fields of every non-component shape, separated by commas. The
        /// keyword is added only if a field exists, and the trailing separator is trimmed.
        /// </summary>
        private string makeSelectList()
        {
            var resultFormat = new StringBuilder();
            foreach (ValvalixObjectShape shape in view.GraphControl.Shapes)
            {
                if (!shape.ClassMetadata.IsComponent)
                {
                    var selectString = makeSelectedFieldsString(shape);
                    if (!string.IsNullOrEmpty(selectString))
                    {
                        resultFormat.AppendFormat("{0}, ", selectString);
                    }
                }
            }

            if (resultFormat.Length != 0)
                resultFormat.Insert(0, "выбрать ");

            return resultFormat.ToString().TrimEnd(new[] {',', ' '});
        }

        /// <summary>
        /// Lists the shape's checked properties as alias plus DottedName. Checked properties of
        /// connected component shapes follow as "alias.ComponentClassName.PropertyName", using the
        /// component class name rather than the connecting property.
        /// </summary>
        private static string makeSelectedFieldsString(ValvalixObjectShape shape)
        {
            var selectString = new StringBuilder();

            foreach (ClassProperty child in shape.ClassProperties.CheckedItems)
            {
                selectString.AppendFormat("{0}{1}, ", shape.Alias, child.DottedName);
            }

            foreach (QDConnection connection in shape.Connections)
            {
                var propConnector = (QDClassConnector) connection.To;
                if (propConnector.Shape.ClassMetadata.IsComponent)
                {
                    foreach (ClassProperty child in propConnector.Shape.ClassProperties.CheckedItems)
                    {
                        selectString.AppendFormat("{0}.{1}.{2}, ", shape.Alias,
                                                  propConnector.Shape.ClassMetadata.Name,
                                                  child.PropertyName);
                    }
                }
            }
            return selectString.ToString().TrimEnd(new[] {',', ' '});
        }

        private ValvalixObjectShape CreateShape(string className)
        {
            return CreateShape(Schema[className]);
        }

        private ValvalixObjectShape CreateShape(ClassMetadata classMetadata)
        {
            // Builds one ClassProperty for each metadata property, each with the filter for its
            // type. It then appends an extra "Текст" property that has NoFilterFilter, and the
            // class's predefined filters. The presenter itself is passed to the shape.
            var properties = classMetadata.Properties.Select(p => new ClassProperty(p, QueryDesignerViewService.GetFilter(p.PropertyType))).ToList();
            properties.Add(new ClassProperty("Текст", new NoFilterFilter()));
            return new ValvalixObjectShape(classMetadata, properties, QueryDesignerViewService.GetPredefinedFiltersForType(classMetadata.Name, false), this);
        }

        /// <summary>
        /// Adds the shape without a position and gives it the next alias for its prefix.
        /// </summary>
        public void AddClass(string className)
        {
            var shape = CreateShape(className);
            AddShape(shape);
        }

        /// <summary>
        /// Same as the overload above, but places the shape at the given client point, as dragDrop
        /// uses it.
        /// </summary>
        public void AddClass(string className, Point point)
        {
            var shape = CreateShape(className);
            shape.Alias = GetPrefix(shape);
            view.GraphControl.AddShape(shape, point);
        }

        private void AddShape(ValvalixObjectShape shape)
        {
            shape.Alias = GetPrefix(shape);
            view.GraphControl.AddShape(shape);
        }

        /// <summary>
        /// Adds a shape for the class a property points to and connects that property to the new
        /// shape's BottomConnector. Simple types and component classes are ignored. A list property
        /// gets the Connect join type. Other properties keep the join type the graph control
        /// assigns.
        /// </summary>
        public void AddConnectedObject(QDPropertyConnector connector)
        {
            if (!connector.Property.Property.PropertyType.IsSimpleType)
            {
                var classMetadata = (ClassMetadata) connector.Property.Property.PropertyType;
                if (!classMetadata.IsComponent)
                {
                    var shape = CreateShape(classMetadata);
                    AddShape(shape);

                    var connection =
                        (QDConnection) view.GraphControl.AddConnection(connector, shape.BottomConnector);
                    if (connector.Property.Property is ListPropertyMetadata)
                    {
                        connection.JoinType = JoinType.Connect;
                    }
                }
            }
        }

        /// <summary>
        /// The diagram name, set on load and replaced by Save As.
        /// </summary>
        public override string Title
        {
            get { return title; }
        }
    }
}
