/*
 * Windows Forms side of the group-creation form, with a checkbox grid of servers and a nullable
 * combo box for the group master. The constructor creates the presenter with this view. It binds
 * the error provider keys "Servers" and "GroupMaster" to those controls, matching the keys the
 * presenter's validation adds. User check changes reach the presenter through CheckedChanged. The
 * presenter writes back refreshed messages through UpdateGrid and a new master list through
 * GroupMasterList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using VelneLin;
using VelneLin.Generic;

namespace GUI.Core.Views.GroupOu
{
	public partial class CreateGroupOuView : ICreateGroupOuView
	{
		/// <summary>
		/// Grid columns Code, Name and Message with their captions; the constructor sets
		/// DtoAppServerForGroupingColorer to colour the rows.
		/// </summary>
		private readonly ClassDisplayStyle style = new ClassDisplayStyle( "Code:caption=Код КИАСУО", "Name:caption=Наименование", "Message:caption=Комментарий" );
		/// <summary>
		/// True while ServerList sets the initial check marks, so those programmatic checks do not
		/// raise CheckedChanged.
		/// </summary>
		private bool settingUp;
		private event Action<IList<DtoAppServerForGrouping>> CheckedChangedDo;
		public CreateGroupOuView()
		{
			style.ColorerType = typeof(DtoAppServerForGroupingColorer);
			InitializeComponent();
			Presenter = new CreateGroupOuViewPresenter( this );
			serversGrid.CheckStateChanged += ServersGridOnCheckStateChanged;
			errorProvider.BindControl( "Servers", serversGrid );
			errorProvider.BindControl( "GroupMaster", groupMasterCombobox );
		}
		
		public IList<DtoAppServerForGrouping> ServerList
		{
			set
			{
				if (value != null)
				{
					settingUp = true;
					serversGrid.DataSource = new BODataSource<DtoAppServerForGrouping>( value, style );
					// Rows with AddByUser set start out checked.
					serversGrid.SetCheckState( value.Where( g => g.AddByUser ).ToList(), ButtonState.Checked );
					settingUp = false;
					serversGrid.AutoResizeColumns();
				}
				else
				{
					serversGrid.DataSource = null;
				}
			}
		}
		
		public event Action<IList<DtoAppServerForGrouping>> CheckedChanged
		{
			add { CheckedChangedDo += value; }
			remove { CheckedChangedDo -= value; }
		}
		
		public void UpdateGrid( IList<DtoAppServerForGrouping> list )
		{
			if (serversGrid.DataSource != null)
			{
				foreach (DtoAppServerForGrouping dto in serversGrid.DataSource)
				{
					// Rows are matched with the == operator, and only Message is copied.
					// SingleOrDefault throws if two list items match one row.
					DtoAppServerForGrouping checkedDto = list.SingleOrDefault( grouping => grouping == dto );
					if (checkedDto != null)
					{
						dto.Message = checkedDto.Message;
					}
				}
				// Forces a repaint so the new messages and row colours show.
				serversGrid.Invalidate();
			}
		}
		
		public IList<DtoAppServerForGrouping> GroupMasterList
		{
			set
			{
				groupMasterCombobox.DataSource = value;
				groupMasterCombobox.DisplayMember = "Name";
			}
		}
		
		public DtoAppServerForGrouping GroupMaster
		{
			get { return (DtoAppServerForGrouping) groupMasterCombobox.SelectedItem; }
			set { groupMasterCombobox.SelectedItem = value; }
		}
		
		public IList<DtoAppServerForGrouping> CheckedServers
		{
			get { return serversGrid.GetCheckedObjects<DtoAppServerForGrouping>(); }
		}

		private void ServersGridOnCheckStateChanged( object sender, ButtonStateEventArgs args )
		{
			if (!settingUp && CheckedChangedDo != null)
			{
				CheckedChangedDo( serversGrid.GetCheckedObjects<DtoAppServerForGrouping>() );
			}
		}
	}
}
