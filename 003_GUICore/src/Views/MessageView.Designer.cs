namespace GUI.Core.Views {
	partial class MessageView {
		private System.Windows.Forms.Label textLabel;
		private System.Windows.Forms.Button okButton;

		#region Component Designer generated code

		private void InitializeComponent() {
			this.textLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textLabel
			// 
			this.textLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			            | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.textLabel.Location = new System.Drawing.Point(10, 10);
			this.textLabel.Name = "textLabel";
			this.textLabel.Size = new System.Drawing.Size(341, 78);
			this.textLabel.TabIndex = 0;
			this.textLabel.Text = "Недостаточно прав !!!";
			// 
			// okButton
			// 
			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.okButton.Location = new System.Drawing.Point(143, 102);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// MessageView
			// 
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.textLabel);
			this.Name = "MessageExceptionView";
			this.Size = new System.Drawing.Size(366, 136);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
