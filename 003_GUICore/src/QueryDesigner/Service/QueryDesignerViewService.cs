/*
 * Opens query designer and query report documents, and supplies filters to them. Documents are
 * opened through ViewService. Work on an existing diagram goes to the presenter behind the active
 * document view, and a new designer is opened when none is active. Two lazily built tables back
 * the filters. One holds predefined filters per class name, built from the class schema on first
 * use. The other maps simple type names to filter classes, which GetFilter instantiates. Once
 * built, both tables are kept for the service's lifetime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Contracts.QueryDesigner;
using GUI.Core.QueryDesigner.Windows;
using GUI.Core.Services;
using GUI.Core.QueryDesigner.Filter;
using GUI.Core.QueryDesigner.Filter.Expressions;
using Contracts.DTO.Components;
using Contracts.Services;

namespace GUI.Core.QueryDesigner.Service
{
	public class QueryDesignerViewService : IQueryDesignerViewService
	{
		/// <summary>
		/// Counters for default diagram names and report numbers. Both start at zero and are
		/// post-incremented, so the first new designer is named with 0 and the next with 1.
		/// </summary>
		private int windowNumber;
		private int reportNumber;
		private IIconService iconService;
		/// <summary>
		/// Keyed by class name as it comes from the schema. Each list keeps filters in registration
		/// order and may hold several filters for one class.
		/// </summary>
		private IDictionary<string, IList<PredefinedFilter>> predefinedFilters;

		private Dictionary<string, Type> filters;
		private List<string> excludes;

		public IQueryDesignerService QueryDesignerService { private get; set; }
		public IViewService ViewService { private get; set; }

		/// <summary>
		/// Write-only: the icons are set on static members of ValvalixObjectShape, so the last
		/// service assigned supplies them to every shape.
		/// </summary>
		public IIconService IconService
		{
			set
			{
				iconService = value;
				Windows.UI.ValvalixObjectShape.ClassIcon = iconService.GetBitmap("QDClassIcon");
				Windows.UI.ValvalixObjectShape.ResDownIcon = iconService.GetBitmap("QDDownIcon");
				Windows.UI.ValvalixObjectShape.ResUpIcon = iconService.GetBitmap("QDUpIcon");
				Windows.UI.ValvalixObjectShape.ResMinusIcon = iconService.GetBitmap("QDMinusIcon");
				Windows.UI.ValvalixObjectShape.ResPlusIcon = iconService.GetBitmap("QDPlusIcon");

				Windows.UI.ValvalixObjectShape.FilterIcon = iconService.GetBitmap("QDSPMIcon");
			}
		}

		/// <summary>
		/// Recomputed on every access, so it follows whichever document is active at that moment.
		/// It yields null when no document is active or the active view is not a query designer
		/// view. The cast assumes that a query designer view's Document is a
		/// QueryDesignerViewPresenter.
		/// </summary>
		private QueryDesignerViewPresenter ActiveQDPresenter
		{
			get
			{
				QueryDesignerViewPresenter queryDesignerViewPresenter = null;
				if (ViewService.ActiveDocumentView != null && ViewService.ActiveDocumentView is IQueryDesignerView)
				{
					queryDesignerViewPresenter = (QueryDesignerViewPresenter)ViewService.ActiveDocumentView.Document;
				}
				return queryDesignerViewPresenter;
			}
		}

		public void ShowNewQueryDesigner()
		{
			ViewService.ShowDocument("QueryDesignerView", new DtoXmlDiagram() { Name = "Запрос " + windowNumber++ });
		}

		public void StartQuery(string queryName, string query)
		{
			ViewService.ShowDocument("QueryReportView", new QueryReport(reportNumber++, queryName, query));
		}

		/// <summary>
		/// The diagram XML is fetched from the service first. It replaces the content of the active
		/// designer if there is one; otherwise it opens in a new designer document.
		/// </summary>
		public void LoadDiagram(string diagramName)
		{
			string xml = QueryDesignerService.LoadDiagram(diagramName);
			DtoXmlDiagram dtoXmlDiagram = new DtoXmlDiagram { Name = diagramName, Xml = xml };
			if (ActiveQDPresenter != null)
			{
				ActiveQDPresenter.LoadDocument(dtoXmlDiagram);
			}
			else
			{
				ViewService.ShowDocument("QueryDesignerView", dtoXmlDiagram);
			}
		}

		/// <summary>
		/// Reads ActiveQDPresenter again after opening a new designer, so it depends on
		/// ShowDocument having made the new view the active document by the time it returns.
		/// </summary>
		public void AddObject(string className)
		{
			if (ActiveQDPresenter == null)
			{
				ShowNewQueryDesigner();
			}
			ActiveQDPresenter.AddClass(className);
		}

		IDictionary<string, IList<PredefinedFilter>> PredefinedFilters
		{
			get
			{
				if (predefinedFilters == null)
				{
					RegisterPredefinedFilters();
				}
				return predefinedFilters;
			}
		}

		private Schema Schema
		{
			get
			{
				return QueryDesignerService.GetClassSchema();
			}
		}

		/// <summary>
		/// The field is assigned before any AddFilter call because AddFilter goes through the
		/// PredefinedFilters getter, and with the field still null that getter would start
		/// registration again. Each Schema lookup calls the query designer service anew.
		/// </summary>
		private void RegisterPredefinedFilters()
		{
			predefinedFilters = new Dictionary<string, IList<PredefinedFilter>>();

			AddOuFilters();
			AddStudentFilters();
			AddOrderFilters();
			AddStudyPlanFilters();

			AddCurrentStudyPlanFilter(Schema["StudyPlanForClass"].Name, "Текущий учебный план");
			AddCurrentStudyPlanFilter(Schema["SchoolClass"].Name, "Текущий учебный план");
			AddCurrentStudyPlanFilter(Schema["ClassComplect"].Name, "Текущий учебный план");
			AddCurrentOuFilter(Schema["Subject"].Name, "Текущее ОУ");
			AddCurrentOuFilter(Schema["Ukp"].Name, "Текущее ОУ");
			AddCurrentOuFilter(Schema["Worker"].Name, "Текущее ОУ");
			AddCurrentOuFilter(Schema["Vacancy"].Name, "Текущее ОУ");
		}

		private void AddOrderFilters()
		{
			AddCurrentOuFilter(Schema["BaseOrder"].Name, "Текущее ОУ");
			AddCurrentDateFilter(Schema["BaseOrder"].Name, "На текущую дату");
			AddCurrentStudyYearFilter(Schema["BaseOrder"].Name, "Текущий учебный год");
		}

		private void AddOuFilters()
		{
			AddFilter(Schema["Ou"].Name, "Текущее ОУ", "Id", null, "=", "%%Текущее ОУ%%");
		}

		private void AddStudentFilters()
		{
			AddCurrentOuFilter(Schema["StudentInOu"].Name, "Текущее ОУ");
			AddCurrentDateFilter(Schema["Stavka"].Name, "На текущую дату");
			AddCurrentDateFilter(Schema["StudentInOu"].Name, "На текущую дату");
			AddCurrentDateFilter(Schema["StudentInClass"].Name, "На текущую дату");
		}

		private void AddStudyPlanFilters()
		{
			AddCurrentStudyYearFilter(Schema["StudyPlan"].Name, "На текущий учебный год");
			AddCurrentOuFilter(Schema["StudyPlan"].Name, "Текущее ОУ");
			// StudyPlan ends up with three entries, in the order added: the study year filter, the
			// Ou.Id filter and this Id filter.
			AddFilter(Schema["StudyPlan"].Name, "Текущий учебный план", "Id", null, "=", "%%Текущий учебный план%%");
		}

		private void AddCurrentStudyYearFilter(string className, string desc)
		{
			AddFilter(className, desc,
				new TwoOperandExpression("=", new OperandField("StudyYear.Id"), new OperandMacrosString("%%Текущий учебный год%%")));
		}

		private void AddCurrentStudyPlanFilter(string className, string desc)
		{
			AddFilter(className, desc,
				new TwoOperandExpression("=", new OperandField("StudyPlan.Id"), new OperandMacrosString("%%Текущий учебный план%%")));
		}

		/// <summary>
		/// DateTime.Now is captured when the filter is built, which happens on the first read of
		/// PredefinedFilters, and the cached filter keeps that date afterwards. The expression
		/// tests that date against the range from Period.BeginDate to Period.EndDate.
		/// </summary>
		private void AddCurrentDateFilter(string className, string desc)
		{
			AddFilter(className, desc,
				new TwoOperandExpression("между", new OperandDateConstant(DateTime.Now),
										 new TwoOperandExpression("и", new OperandField("Period.BeginDate"), new OperandField("Period.EndDate"))));
		}

		private void AddCurrentOuFilter(string className, string desc)
		{
			AddFilter(className, desc,
				new TwoOperandExpression("=", new OperandField("Ou.Id"), new OperandMacrosString("%%Текущее ОУ%%")));
		}

		private void AddFilter(string className, string desc, IFilterExpression filterExpression)
		{
			AddFilter(className, desc, "", null, filterExpression);
		}

		/// <summary>
		/// Builds a field-versus-macro comparison from the condition, so ("Id", "=", a macro
		/// string) becomes Id = macro. The callers here pass a null property type, so no IFilter is
		/// attached.
		/// </summary>
		private void AddFilter(string className, string description, string propertyName, TypeMetadata propertyType, string condition, string value)
		{
			AddFilter(className, description, propertyName, propertyType, new TwoOperandExpression(condition, new OperandField(propertyName, null), new OperandMacrosString(value)));
		}

		/// <summary>
		/// Creates the list for a class on its first filter, and later calls append to it.
		/// Registering the same description twice therefore gives two entries. An IFilter is
		/// resolved only when a property type is given.
		/// </summary>
		private void AddFilter(string className, string description, string propertyName, TypeMetadata propertyType, IFilterExpression expression)
		{
			if (!PredefinedFilters.ContainsKey(className))
			{
				PredefinedFilters.Add(className, new List<PredefinedFilter>());
			}
			IFilter filter = (propertyType != null) ? GetFilter(propertyType) : null;
			PredefinedFilters[className].Add(new PredefinedFilter(description, propertyName, filter, expression));
		}

		/// <summary>
		/// Returns a new list, so callers can change it without touching the cached table. An
		/// unknown class name yields an empty list, not null.
		/// </summary>
		public IList<PredefinedFilter> GetPredefinedFiltersForType(string className, bool addBaseFilters)
		{
			List<PredefinedFilter> result = new List<PredefinedFilter>();
			if (PredefinedFilters.ContainsKey(className))
			{
				result.AddRange((IEnumerable<PredefinedFilter>)PredefinedFilters[className]);
			}
			return result;
		}

		private Dictionary<string, Type> Filters
		{
			get
			{
				if (filters == null)
				{
					RegisterFilters();
				}
				return filters;
			}
		}

		private List<string> Excludes
		{
			get
			{
				if (excludes == null)
				{
					RegisterExcludes();
				}
				return excludes;
			}
		}

		private void RegisterExcludes()
		{
			excludes = new List<string>();
		}

		/// <summary>
		/// Keys are metadata names rather than CLR types, so GetFilter can match on
		/// TypeMetadata.Name. Types for which TryCreateSimpleType returns null get no entry. If two
		/// CLR types produce the same name, the later one wins through the indexer. For example,
		/// int maps to IntegerFilter, and both DateTime and DateTime? map to DateFilter.
		/// </summary>
		private void RegisterFilters()
		{
			filters = new Dictionary<string, Type>();

			Dictionary<Type, Type> pairs = new Dictionary<Type, Type>()
			{
				{typeof(byte), typeof(IntegerFilter)},
				{typeof(short), typeof(IntegerFilter)},
				{typeof(int), typeof(IntegerFilter)},
				{typeof(long), typeof(IntegerFilter)},
				{typeof(string), typeof(StringFilter)},
				{typeof(bool), typeof(BooleanFilter)},
				{typeof(float), typeof(FloatFilter)},
				{typeof(double), typeof(FloatFilter)},
				{typeof(Period), typeof(StringFilter)},
				{typeof(DateTime), typeof(DateFilter)},
				{typeof(DateTime?), typeof(DateFilter)}
			};

			foreach (KeyValuePair<Type, Type> current in pairs)
			{
				TypeMetadata metadata = TypeMetadata.TryCreateSimpleType(current.Key);
				if (metadata != null)
				{
					RegisterFilter(metadata.Name, current.Value);
				}
			}
		}

		private void RegisterExclude(string type)
		{
			excludes.Add(type);
		}

		private void RegisterFilter(string type, Type filter)
		{
			filters[type] = filter;
		}

		/// <summary>
		/// Checks run in order. Null or excluded names give null, and enum metadata gets a
		/// DictionaryFilter bound to the enum type and the query designer service. String
		/// dictionaries get a StringFilter, and anything else is looked up by name. Each call
		/// returns a new filter instance.
		/// </summary>
		public IFilter GetFilter(TypeMetadata typeMetadata)
		{
			if (typeMetadata == null || Excludes.Contains(typeMetadata.Name))
			{
				return null;
			}
			IFilter result;
			if (typeMetadata is EnumMetadata)
			{
				result = new DictionaryFilter() { PropertyType = ((EnumMetadata)typeMetadata).Type, QueryDesignerService = QueryDesignerService };
			}
			else if (typeMetadata.IsStringDictionary)
			{
				result = new StringFilter();
			}
			else
			{
				Type filterType = null;
				if (Filters.ContainsKey(typeMetadata.Name))
				{
					filterType = Filters[typeMetadata.Name];
				}
				if (filterType == null)
				{
					return null;
				}
				// The mapped filter type is created through its parameterless constructor. A type
				// name with no mapping has already returned null above.
				var cInfo = filterType.GetConstructor(new Type[] { });
				result = (IFilter)cInfo.Invoke(new object[] { });
			}
			return result;
		}
	}
}
