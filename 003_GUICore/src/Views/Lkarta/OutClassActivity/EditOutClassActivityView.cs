/*
 * Wraps the entry form for one out-of-class activity record behind IEditOutClassActivityView: a
 * date picker, a group-name text box and two dictionary combo boxes. The constructor builds the
 * controls, ties validation keys to them and creates its own presenter, which then reads and
 * writes the form only through the properties here. An edit to any of the four inputs goes through
 * Validate to FireValidate.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GUI.Core.Documents;
using ActivityPlaceType = Contracts.DTO.Dictionaries.OutClassActivityPlaceType;
using ActivityType=Contracts.DTO.Dictionaries.OutClassActivityType;

namespace GUI.Core.Views.Lkarta.OutClassActivity
{
    public partial class EditOutClassActivityView : EditableDocumentView, IEditOutClassActivityView, ICanBeValidated
    {
        public EditOutClassActivityView()
            :base()
        {
            InitializeComponent();
            // DropDownList keeps typed text from becoming the selection, so the casts in the
            // getters below only see data-source items or null.
            activityPlaceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            activityTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            // The keys are the property names of the activity DTO the presenter validates, so an
            // error reported under a name is tied to the matching control.
            errorProvider.BindControl("GroupName", groupNameTextBox);
            errorProvider.BindControl("Date", activityDatePicker);
            errorProvider.BindControl("ActivityType", activityTypeComboBox);
            errorProvider.BindControl("ActivityPlaceType", activityPlaceComboBox);

            // Created last, once the controls and error bindings exist.
            Presenter = new EditOutClassActivityViewPresenter(this);
        }

        #region IEditOutClassActivityView Members

    	public DateTime? ActivityDate
    	{
			get { return activityDatePicker.Value; }
			set { activityDatePicker.Value = value; }
    	}

    	public string GroupName
		{
			get { return groupNameTextBox.Text; }
			set { groupNameTextBox.Text = value; }
		}

    	public ActivityType SelectedOutClassActivityType
    	{
    		get { return (ActivityType) activityTypeComboBox.SelectedItem;}
    		set { activityTypeComboBox.SelectedItem = value;}
    	}

    	public IList<ActivityType> OutClassActivityTypeList
    	{
            // Write-only; the presenter fills the list before setting the selection, since an item
            // missing from the data source cannot be selected.
            set { activityTypeComboBox.DataSource = value; }
    	}

    	public ActivityPlaceType SelectedOutClassActivityPlaceType
    	{
    		get { return (ActivityPlaceType) activityPlaceComboBox.SelectedItem; }
    		set { activityPlaceComboBox.SelectedItem = value; }
    	}

    	public IList<ActivityPlaceType> OutClassActivityPlaceTypeList
    	{
			set { activityPlaceComboBox.DataSource = value; }
    	}

		#endregion

    	private void Validate(object sender, EventArgs args)
    	{
    		FireValidate();
    	}
    }
}
