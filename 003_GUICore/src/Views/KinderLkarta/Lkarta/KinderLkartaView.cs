/*
 * Tabbed form that hosts several child document views and exposes each one's document to its
 * presenter. Tabs are built in the constructor before the presenter is created, according to the
 * current user's privileges. General data, family and addresses need LKARTA_READ or LKARTA_WRITE,
 * and deviations need DEVIATION_READ or DEVIATION_WRITE. Contacts and physical data get no tab of
 * their own and are taken from the address and deviation views.
 */
using GUI.Core.Documents;
using GUI.Core.Views.Lkarta.Address;
using GUI.Core.Views.Lkarta.Deviation;
using GUI.Core.Views.Lkarta.Family;
using GUI.Core.Views.Lkarta.GeneralData;
using System.Windows.Forms;
using Client;
using Contracts;

namespace GUI.Core.Views.KinderLkarta.Lkarta
{
	public partial class KinderLkartaView : EditableDocumentView, IKinderLkartaView
	{
		/// <summary>
		/// Captions for the tabs that InitializeTabs adds.
		/// </summary>
		public static string GeneralDataTabName = "Общие сведения";
		public static string FamilyTabName = "Семья";
		public static string AddressesTabName = "Адреса";
		public static string DeviationsTabName = "Особенности развития";
		/// <summary>
		/// Any of these stays null when the user lacks the privilege for its tab.
		/// </summary>
		private IEditableDocumentView generalData;
		private IEditableDocumentView addresses;
		private IEditableDocumentView deviations;
		private IEditableDocumentView family;
		private IEditableDocumentView physicalData;
		private IEditableDocumentView contacts;
		
		public KinderLkartaView()
		{
			InitializeComponent();
			InitializeTabs();
			Presenter = new KinderLkartaViewPresenter( this );
		}
		
		/// <summary>
		/// Valid only when the matching tab was created; otherwise the backing field is null and
		/// reading the property throws.
		/// </summary>
		public IEditableDocument GeneralData
		{
			get { return generalData.Document; }
		}
		
		public IEditableDocument Addreses
		{
			get { return addresses.Document; }
		}
		
		public IEditableDocument Deviations
		{
			get { return deviations.Document; }
		}
		
		public IEditableDocument Family
		{
			get { return family.Document; }
		}
		
		public IEditableDocument PhysicalData
		{
			get { return physicalData.Document; }
		}
		
		public IEditableDocument Contacts
		{
			get { return contacts.Document; }
		}
		
		public void ShowError( string err )
		{
			MessageBox.Show( err, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand );
		}
		
		public DialogResult Ask( string message )
		{
			// The default button is Button2 (No), so pressing Enter declines.
			return MessageBox.Show( message, "КИАСУО", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2 );
		}
		
		private void InitializeTabs()
		{
			SuspendLayout();
			// Each group of tabs is added only if the user holds either the read or the write
			// privilege.
			if (RemoteHostInfo.Instance.User.HasAnyPrivilege( Privilege.LKARTA_READ ) || RemoteHostInfo.Instance.User.HasAnyPrivilege( Privilege.LKARTA_WRITE ))
			{
				generalData = new GeneralDataView();
				AddTab( GeneralDataTabName, generalData );
				family = new FamilyView();
				AddTab( FamilyTabName, family );
				addresses = new AddressView();
				// Contacts has no tab; it comes from inside the address view, so it exists only
				// when addresses does.
				contacts = ((AddressView) addresses).Contacts;
				AddTab( AddressesTabName, addresses );
			}
			if (RemoteHostInfo.Instance.User.HasAnyPrivilege( Privilege.DEVIATION_READ ) || RemoteHostInfo.Instance.User.HasAnyPrivilege( Privilege.DEVIATION_WRITE ))
			{
				deviations = new DeviationView();
				physicalData = ((DeviationView) deviations).PhysicalData;
				AddTab( DeviationsTabName, deviations );
			}
			ResumeLayout();
		}
		
		private TabPage AddTab( string title, IDocumentView documentView )
		{
			// The document view must be a Control, or the cast throws; it fills an auto-scrolling
			// page.
			Control control = (Control) documentView;
			TabPage page = new TabPage { Text = title, AutoScroll = true };
			page.Controls.Add( control );
			control.Dock = DockStyle.Fill;
			tabControl1.TabPages.Add( page );
			return page;
		}
	}
}
