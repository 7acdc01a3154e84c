/*
 * Fills the query designer pad and relays its user actions. The constructor wires the view's three
 * events to QueryDesignerViewService calls. Loading happens only for users with the pad privilege.
 * It shows the saved diagram list and a class tree built from an embedded XML resource, naming
 * leaves from the service's class schema. The injected service properties must be set before
 * loading or any event.
 */
namespace GUI.Core.QueryDesigner.Pad
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Xml;
	using System.Xml.Linq;

	using Client;

	using Contracts;
	using Contracts.QueryDesigner;
	using Contracts.Services;
	using Contracts.Utils;

	using GUI.Core.Documents;
	using GUI.Core.Services;

	public class QueryDesignerPadViewPresenter : Document 
	{
		readonly IQueryDesignerPadView view;
		public IQueryDesignerService QueryDesignerService { private get; set; }
		public IQueryDesignerViewService QueryDesignerViewService { private get; set; }
		public IViewService ViewService { private get; set; }
		
		/// <summary>
		/// Set by CreateTree before FillNodes reads it to name class leaves.
		/// </summary>
		Schema schema;
		public QueryDesignerPadViewPresenter(IQueryDesignerPadView view)
		{
			this.view = view;
			view.ClassSelected += ClassSelected;
			view.CreateQDView += CreateQDView;
			view.LoadDiagram += LoadDiagram;
		}

		void LoadDiagram(String diagramName)
		{
			QueryDesignerViewService.LoadDiagram(diagramName);
		}
		
		void ClassSelected(String className)
		{
			QueryDesignerViewService.AddObject(className);
		}

		void CreateQDView()
		{
			QueryDesignerViewService.ShowNewQueryDesigner();
		}
	
		protected override void ReallyLoadDocument(object obj)
		{
			KAssert.IsNull(obj);
			if (RemoteHostInfo.Instance.User.HasAnyPrivilege(new Privilege[] { Privilege.CanWorkQDActionOnPad }))
			{
				view.ClassesTree = CreateTree();
				view.Diagrams = QueryDesignerService.GetDiagramList().ToArray();
			}
		}
		
		TreeNode[] CreateTree()
		{
			schema = QueryDesignerService.GetClassSchema();

			Stream stream = Assembly.GetAssembly(GetType()).GetManifestResourceStream("GUI.Core.Reporting.xml");
			KAssert.IsNotNull(stream);
			
			XDocument xdoc = XDocument.Load(XmlReader.Create(stream));
			
			// The one element with empty parent and className is the root; its directory text is
			// what top-level entries name as their parent.
			var rootNodes = from t in xdoc.Element("QDReportTreeArray").Elements("QDReportTree") where (t.Attribute("parent").Value == String.Empty) && (t.Attribute("className").Value == String.Empty) select new TreeNode(t.Attribute("directory").Value);

			KAssert.IsTrue(rootNodes.Count() == 1);
			
			var root = rootNodes.First();
			FillNodes(root, xdoc);
			
			// Only the root's children are returned, so the root itself never shows.
			return root.Nodes.Cast<TreeNode>().ToArray();
			
		}
		
		void FillNodes(TreeNode node, XDocument xdoc)
		{
			// Children match on parent text, so directory names must be unique; Tag keeps
			// className, empty for folders, and the view reacts only to non-empty Tags.
			var nodes = from t in xdoc.Element("QDReportTreeArray").Elements("QDReportTree") where t.Attribute("parent").Value == node.Text select new TreeNode { Text = t.Attribute("directory").Value, Tag = t.Attribute("className").Value };
			var nodesArray = new System.Collections.Generic.List<TreeNode>();

			foreach(TreeNode curNode in nodes)
			{
				// Empty directory marks a class leaf captioned from the schema; anything else is a
				// folder filled recursively.
				if(curNode.Text == String.Empty)
					curNode.Text = schema[(String)curNode.Tag].Name;
				else
					FillNodes(curNode, xdoc);
				
				nodesArray.Add(curNode);
			}
			
			node.Nodes.AddRange(nodesArray.ToArray());
		}

		public override string Title
		{
			get { return "Конструктор отчетов"; }
		}
	}
}
