/*
 * Non-resizable modal dialog that hosts a filter editor control above a panel with save and cancel
 * buttons. Assigning FilterControl sizes the form to the control and docks the control into the
 * upper panel. When the control implements IFilterControl, its FilterChanged event enables the
 * save button only while AllCorrect returns true. Save returns DialogResult.OK and Cancel returns
 * Cancel, also through Enter and Escape.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace GUI.Core.QueryDesigner.Filter
{
	/// <summary>
	/// Summary description for BaseFilterForm.
	/// </summary>
	public class BaseFilterForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Panel controlPanel;
        private System.Windows.Forms.Control control;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public BaseFilterForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseFilterForm));
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.controlPanel = new System.Windows.Forms.Panel();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.saveButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 136);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(242, 56);
            this.buttonPanel.TabIndex = 0;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.saveButton.Location = new System.Drawing.Point(23, 16);
            this.saveButton.Name = "saveButton";
            this.saveButton.TabIndex = 0;
            this.saveButton.Text = "Сохранить";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(135, 16);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Отмена";
            // 
            // controlPanel
            // 
            this.controlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPanel.Location = new System.Drawing.Point(0, 0);
            this.controlPanel.Name = "controlPanel";
            this.controlPanel.Size = new System.Drawing.Size(242, 136);
            this.controlPanel.TabIndex = 1;
            // 
            // BaseFilterForm
            // 
            this.AcceptButton = this.saveButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(242, 192);
            this.Controls.Add(this.controlPanel);
            this.Controls.Add(this.buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(248, 88);
            this.Name = "BaseFilterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Фильтр";
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

	    public Control FilterControl
	    {
	        get { return this.control; }
	        set
	        {
	            this.control = value;
	            if (control != null)
	            {
	                // Example: a control 24 pixels high gives 24 + 56 + 32 = 112, which is above
	                // the 88 minimum; widths below 248 are raised to 248.
	                int newHeight = control.Height + buttonPanel.Height +32;
	                this.Height = newHeight >= MinimumSize.Height ? newHeight : MinimumSize.Height;
	                int newWidth = control.Width + 6;
	                this.Width = newWidth >= MinimumSize.Width ? newWidth : MinimumSize.Width;
	                control.Dock = DockStyle.Fill;
                    controlPanel.Controls.Add(control);
	                // Removing the handler before adding it keeps a single subscription if the
	                // same control is assigned again.
	                if (control is IFilterControl)
	                {
	                    (control as IFilterControl).FilterChanged -= this.FilterChanged;
                        (control as IFilterControl).FilterChanged += this.FilterChanged;
	                }
                }
            }
        }

        private void FilterChanged(object sender, EventArgs e)
	    {
	        saveButton.Enabled = (control as IFilterControl).AllCorrect();

	    }
	}
}
