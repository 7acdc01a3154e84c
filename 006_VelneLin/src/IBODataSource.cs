/*
 * Bindable, typed list of business objects together with its ClassDisplayStyle. BODataGrid and
 * BOListView rebuild their layout when FullDisplayStyleChanged is raised.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace VelneLin
{
	public interface IBODataSource : ITypedList, IBindingList, IList
	{
		bool AllowSorting { get; set; }
		bool IsListChanged { get; set; }
		Type ObjectType { get;}
		ClassDisplayStyle DisplayStyle
		{
			get;
			set;
		}
		bool ReadOnly { get; set; }

		DataGridTableStyle GetDataGridStyle ();
		event EventHandler FullDisplayStyleChanged;
		event EventHandler PartialDisplayStyleChanged;
		event EventHandler FullDisplayStyleChanging;
		void AddRange (IEnumerable collection);

	}
}
