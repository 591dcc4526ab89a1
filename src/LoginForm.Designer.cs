namespace PFXiConfig
{
    partial class LoginForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblLoginUsername = new System.Windows.Forms.Label();
            txtLoginUsername = new System.Windows.Forms.TextBox();
            lblLoginPassword = new System.Windows.Forms.Label();
            txtLoginPassword = new System.Windows.Forms.TextBox();
            btnLogin = new System.Windows.Forms.Button();
            btnLoginCancel = new System.Windows.Forms.Button();
            lblLoginMessage = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // lblLoginUsername
            // 
            lblLoginUsername.AutoSize = true;
            lblLoginUsername.Location = new System.Drawing.Point(20, 23);
            lblLoginUsername.Name = "lblLoginUsername";
            lblLoginUsername.Size = new System.Drawing.Size(75, 15);
            lblLoginUsername.TabIndex = 0;
            lblLoginUsername.Text = "User name";
            // 
            // txtLoginUsername
            // 
            txtLoginUsername.Location = new System.Drawing.Point(110, 20);
            txtLoginUsername.Name = "txtLoginUsername";
            txtLoginUsername.Size = new System.Drawing.Size(180, 23);
            txtLoginUsername.TabIndex = 1;
            // 
            // lblLoginPassword
            // 
            lblLoginPassword.AutoSize = true;
            lblLoginPassword.Location = new System.Drawing.Point(20, 58);
            lblLoginPassword.Name = "lblLoginPassword";
            lblLoginPassword.Size = new System.Drawing.Size(60, 15);
            lblLoginPassword.TabIndex = 2;
            lblLoginPassword.Text = "Password";
            // 
            // txtLoginPassword
            // 
            txtLoginPassword.Location = new System.Drawing.Point(110, 55);
            txtLoginPassword.Name = "txtLoginPassword";
            txtLoginPassword.PasswordChar = '*';
            txtLoginPassword.Size = new System.Drawing.Size(180, 23);
            txtLoginPassword.TabIndex = 3;
            // 
            // btnLogin
            // 
            btnLogin.Location = new System.Drawing.Point(110, 90);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new System.Drawing.Size(85, 28);
            btnLogin.TabIndex = 4;
            btnLogin.Text = "Login";
            btnLogin.UseVisualStyleBackColor = true;
            btnLogin.Click += btnLogin_Click;
            // 
            // btnLoginCancel
            // 
            btnLoginCancel.Location = new System.Drawing.Point(205, 90);
            btnLoginCancel.Name = "btnLoginCancel";
            btnLoginCancel.Size = new System.Drawing.Size(85, 28);
            btnLoginCancel.TabIndex = 5;
            btnLoginCancel.Text = "Cancel";
            btnLoginCancel.UseVisualStyleBackColor = true;
            btnLoginCancel.Click += btnLoginCancel_Click;
            // 
            // lblLoginMessage
            // 
            lblLoginMessage.ForeColor = System.Drawing.Color.Crimson;
            lblLoginMessage.Location = new System.Drawing.Point(20, 128);
            lblLoginMessage.Name = "lblLoginMessage";
            lblLoginMessage.Size = new System.Drawing.Size(270, 20);
            lblLoginMessage.TabIndex = 6;
            // 
            // LoginForm
            // 
            AcceptButton = btnLogin;
            CancelButton = btnLoginCancel;
            ClientSize = new System.Drawing.Size(314, 160);
            Controls.Add(lblLoginUsername);
            Controls.Add(txtLoginUsername);
            Controls.Add(lblLoginPassword);
            Controls.Add(txtLoginPassword);
            Controls.Add(btnLogin);
            Controls.Add(btnLoginCancel);
            Controls.Add(lblLoginMessage);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LoginForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "PFXiConfig Login";
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.Label lblLoginUsername;
        private System.Windows.Forms.TextBox txtLoginUsername;
        private System.Windows.Forms.Label lblLoginPassword;
        private System.Windows.Forms.TextBox txtLoginPassword;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnLoginCancel;
        private System.Windows.Forms.Label lblLoginMessage;
    }
}
