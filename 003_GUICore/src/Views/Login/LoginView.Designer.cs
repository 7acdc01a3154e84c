namespace GUI.Core.Views.Login
{
	partial class LoginView
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox tbServer;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbUsername;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonLogin;
		private System.Windows.Forms.Button exitButton;
		private System.Windows.Forms.Label errorLabel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tbServer = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbUsername = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonLogin = new System.Windows.Forms.Button();
			this.exitButton = new System.Windows.Forms.Button();
			this.errorLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// tbServer
			// 
			this.tbServer.Location = new System.Drawing.Point(111, 14);
			this.tbServer.Name = "tbServer";
			this.tbServer.Size = new System.Drawing.Size(203, 20);
			this.tbServer.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(44, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Сервер";
			// 
			// tbUsername
			// 
			this.tbUsername.Location = new System.Drawing.Point(110, 42);
			this.tbUsername.Name = "tbUsername";
			this.tbUsername.Size = new System.Drawing.Size(204, 20);
			this.tbUsername.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(24, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Пользователь";
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(110, 72);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.Size = new System.Drawing.Size(204, 20);
			this.tbPassword.TabIndex = 2;
			this.tbPassword.UseSystemPasswordChar = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(24, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Пароль";
			// 
			// buttonLogin
			// 
			this.buttonLogin.Location = new System.Drawing.Point(58, 188);
			this.buttonLogin.Name = "buttonLogin";
			this.buttonLogin.Size = new System.Drawing.Size(75, 23);
			this.buttonLogin.TabIndex = 3;
			this.buttonLogin.Text = "Войти";
			this.buttonLogin.UseVisualStyleBackColor = true;
			this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
			// 
			// exitButton
			// 
			this.exitButton.Location = new System.Drawing.Point(194, 188);
			this.exitButton.Name = "exitButton";
			this.exitButton.Size = new System.Drawing.Size(75, 23);
			this.exitButton.TabIndex = 4;
			this.exitButton.Text = "Отмена";
			this.exitButton.UseVisualStyleBackColor = true;
			this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
			// 
			// errorLabel
			// 
			this.errorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.errorLabel.Location = new System.Drawing.Point(27, 103);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(287, 72);
			this.errorLabel.TabIndex = 6;
			this.errorLabel.Text = "Укажите сервер, имя и пароль для входа.";
			// 
			// LoginView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.errorLabel);
			this.Controls.Add(this.exitButton);
			this.Controls.Add(this.buttonLogin);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tbUsername);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbServer);
			this.Name = "LoginView";
			this.Size = new System.Drawing.Size(336, 224);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
