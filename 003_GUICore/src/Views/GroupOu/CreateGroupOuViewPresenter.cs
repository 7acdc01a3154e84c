/*
 * Drives the group-creation form. Loading takes a list of ids, fetches those servers from
 * OuService, fills the master choices and then the grid. Each check change sends the checked
 * servers to OuService for checking, rebuilds the master list from the result while keeping the
 * current selection, and updates row messages. Saving validates and shows a confirmation dialog
 * with a timer argument of 15. Servers are grouped only if that dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.Validation;

namespace GUI.Core.Views.GroupOu
{
	public class CreateGroupOuViewPresenter : EditableDocument
	{
		private readonly ICreateGroupOuView view;
		
		public IOuService OuService { get; set; }
		
		public IViewService ViewService { get; set; }
		
		public CreateGroupOuViewPresenter( ICreateGroupOuView view )
			: base( view )
		{
			this.view = view;
			this.view.CheckedChanged += ViewOnCheckedChanged;
		}
		
		private void ViewOnCheckedChanged( IList<DtoAppServerForGrouping> dto )
		{
			IList<DtoAppServerForGrouping> servers = OuService.CheckAppServersForGrouping( dto );
			// Read before SetGroupMasters, since replacing the combo box data source can change
			// its selection.
			DtoAppServerForGrouping groupMaster = view.GroupMaster;
			SetGroupMasters( servers );
			view.GroupMaster = groupMaster;
			view.UpdateGrid( servers );
		}
		
		public override string Title
		{
			get { return "Создание группы ОУ"; }
		}
		
		protected override void ReallyLoadDocument( object obj )
		{
			IList<long> ids = (IList<long>)obj;
			IList<DtoAppServerForGrouping> appServers = OuService.GetAppServersForGrouping( ids );
			SetGroupMasters( appServers );
			view.ServerList = appServers;
		}
		
		private void SetGroupMasters( IEnumerable<DtoAppServerForGrouping> appServers )
		{
			// Only servers that are not IsFilial and whose Message is exactly "OK" can be chosen
			// as group master.
			List<DtoAppServerForGrouping> list = appServers.Where( s => !s.IsFilial && s.Message == "OK" ).ToList();
			view.GroupMasterList = list;
		}
		
		protected override bool DoValidation( ValidationErrors errors )
		{
			IList<DtoAppServerForGrouping> servers = view.CheckedServers;
			DtoAppServerForGrouping groupMaster = view.GroupMaster;
			// At least two servers must be checked; zero or one checked adds MoreOuRequired.
			if (servers.Count < 2)
			{
				errors.AddError( "Servers", new ErrorMessage( "MoreOuRequired" ) );
			}
			if (groupMaster == null)
			{
				errors.AddError( "GroupMaster", new ErrorMessage( "EmptyField" ) );
			}
			// A single checked server whose Message is not "OK" makes the whole selection invalid.
			if (servers.Any( g => g.Message != "OK" ))
			{
				errors.AddError( "Servers", new ErrorMessage( "InvalidServers" ) );
			}
			return errors.IsEmpty;
		}
		
		public override object ReallySaveDocument()
		{
			Validate( true );
			IList<DtoAppServerForGrouping> servers = view.CheckedServers;
			DtoAppServerForGrouping groupMaster = view.GroupMaster;
			DtoGroupConfirm confirm = new DtoGroupConfirm
			{
				GroupMaster = groupMaster.Name,
				ServerList = string.Join( Environment.NewLine, servers.Select( g => g.Name ).ToArray() ),
				Title = "Подтверждение объединения ОУ"
			};
			if (ViewService.ShowModalWithTimer( new CreateGroupOuConfirmView(), confirm, 15 ) == System.Windows.Forms.DialogResult.OK)
			{
				OuService.GroupOuServers( servers.Select( g => g.Id ).ToList(), groupMaster.Id );
				return null;
			}
			// Any dialog result other than OK throws instead of returning, so no grouping call is
			// made.
			throw new IxmenexValidationException();
		}
	}
}
