using Microsoft.EntityFrameworkCore;
using PFXiConfig.Data;
using PFXiConfig.Models;

namespace PFXiConfig
{
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
        }

        private async void btnLogin_Click(object sender, EventArgs e)
        {
            // Cleared first so each attempt shows only its own outcome.
            lblLoginMessage.Text = "";
            // A name of only spaces is refused before any database query.
            if (txtLoginUsername.Text.Trim() == "")
            {
                lblLoginMessage.Text = "Enter your user name";
                return;
            }
            UserPassword user = await new Portal_dbContext().UserPasswords.Where(u => u.Username == txtLoginUsername.Text.Trim()).FirstOrDefaultAsync();
            if (user == null)
            {
                lblLoginMessage.Text = "Unknown user";
                return;
            }
            // Only the salted hash is stored (Form1.HashPassword).
            if (user.Password?.Contains(":") != true || Form1.HashPassword(txtLoginPassword.Text.Trim(), user.Password) != user.Password)
            {
                lblLoginMessage.Text = "Wrong password";
                return;
            }
            // Checked only after the password matches, so a wrong password never reveals that a
            // user is unauthorised.
            if (user.Role == (int)Form1.Roles.Unathorised)
            {
                lblLoginMessage.Text = "This user is not authorised";
                return;
            }
            // Set only once every check passes; DialogResult OK tells the ShowDialog caller the
            // login succeeded.
            Program._User = user;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnLoginCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
