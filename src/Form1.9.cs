using Microsoft.EntityFrameworkCore;
using PFXiConfig.Data;
using PFXiConfig.Models;
using System;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        private async void btSaveUser_Clickasync(object sender, EventArgs e)
        {
            //check input is right
            bool isValid = false;
            if (txtUsername.Text.Trim() == "")
            {
                errorProvider1.SetError(txtUsername, "Need a username");
                isValid = true;
            }
            if (txtPassword.Text.Trim() == "")
            {
                errorProvider1.SetError(txtPassword, "Need a Password");
                isValid = true;
            }
            if (txtPassword.Text.Trim() != txtConfirmPassword.Text.Trim())
            {
                errorProvider1.SetError(txtConfirmPassword, "Password mismatch");
                isValid = true;
            }
            if (isValid == true)
            {
                return;
            }

            //look up the account by username
            var boNewAccount = false;
            var dbc = new Portal_dbContext();
            var userModel = await dbc.UserPasswords.Where(e => e.Username == txtUsername.Text.Trim()).FirstOrDefaultAsync();
            if (userModel == null)
            {
                boNewAccount = true;
                userModel = new UserPassword();
                userModel.Username = txtUsername.Text.Trim();

            }

            //save by profile
            userModel.Password = txtPassword.Text.Trim();
            userModel.Role = -1; // blank
            if (rbUser.Checked == true) userModel.Role = 0;
            if (rbServiceAgent.Checked == true) userModel.Role = 1;
            if (rbTelrilixUser.Checked == true) userModel.Role = 2;
            if (rbTelrilixManufacture.Checked == true) userModel.Role = 3;
            if (rbAdministrator.Checked == true) userModel.Role = (int)Roles.Administrator;

            if (boNewAccount == true)
            {
                await dbc.UserPasswords.AddAsync(userModel);
            }
            else
            {
                dbc.UserPasswords.Update(userModel);
            }

            //save : fails when nothing was written
            if (await dbc.SaveChangesAsync() < 1)
            {
                lblUserMessage.Text = "Save failed!";
                lblUserMessage.ForeColor = Color.Crimson;
            }
            else
            {
                lblUserMessage.Text = "Save successful!";
                lblUserMessage.ForeColor = Color.Green;
                txtConfirmPassword.Text = "";
                txtPassword.Text = "";
                txtUsername.Text = "";
            }

        }

    }
}
