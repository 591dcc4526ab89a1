/*
 * Creates or updates a user account from the user form and stores its password as a salted PBKDF2
 * string. The save handler validates the three text boxes, then looks up the username. It hashes
 * the trimmed password and sets the role from the radio buttons before adding or updating the row.
 * The outcome is reported in a label. HashPassword builds the stored string and, when given an
 * existing one, reuses its salt so the result can be compared with it.
 */
using Microsoft.EntityFrameworkCore;
using PFXiConfig.Data;
using PFXiConfig.Models;
using System;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// All three checks run before the early return, so every faulty field gets its error
        /// marker in one pass.
        /// </summary>
        private async void btnUserSave_Click(object sender, EventArgs e)
        {
            //check input is right
            bool isError = false;
            if (txtUsername.Text.Trim() == "")
            {
                errorProvider1.SetError(txtUsername, "Need a username");
                isError = true;
            }
            if (txtPassword.Text.Trim() == "")
            {
                errorProvider1.SetError(txtPassword, "Need a Password");
                isError = true;
            }
            // Both entries are trimmed before comparing, so passwords differing only in
            // surrounding spaces count as a match.
            if (txtPassword.Text.Trim() != txtConfirmPassword.Text.Trim())
            {
                errorProvider1.SetError(txtConfirmPassword, "Password mismatch");
                isError = true;
            }
            if (isError == true)
            {
                return;
            }

            //look up the account by username
            var boNewAccount = false;
            using var dbc = new Portal_dbContext();
            // Matches on the trimmed username; an existing account is updated in place, so its
            // password and role are replaced.
            var userModel = await dbc.UserPasswords.Where(e => e.Username == txtUsername.Text.Trim()).FirstOrDefaultAsync();
            if (userModel == null)
            {
                boNewAccount = true;
                userModel = new UserPassword();
                userModel.Username = txtUsername.Text.Trim();

            }

            //save by profile
            userModel.Password = HashPassword(txtPassword.Text.Trim());
            // Starts as Unathorised, so if no radio button is checked the account is stored with
            // that role. If several were checked, the last test in this order wins.
            userModel.Role = (int)Roles.Unathorised; // blank
            if (rbUser.Checked == true) userModel.Role = (int)Roles.User;
            if (rbServiceAgent.Checked == true) userModel.Role = (int)Roles.ServiceAgent;
            if (rbTelrilixUser.Checked == true) userModel.Role = (int)Roles.TelrilixUser;
            if (rbTelrilixManufacture.Checked == true) userModel.Role = (int)Roles.TintManufacture;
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
                // The fields are cleared only on success, so a failed save keeps the input for
                // another try.
                lblUserMessage.Text = "Save successful!";
                lblUserMessage.ForeColor = Color.Green;
                txtConfirmPassword.Text = "";
                txtPassword.Text = "";
                txtUsername.Text = "";
            }

        }

        /// <summary>
        /// A stored password is "salt:hash", both Base64: PBKDF2 (SHA-256, 10000 rounds, 32 bytes)
        /// of the password with a new random salt, or with the salt of the stored value given.
        /// </summary>
        internal static string HashPassword(string password, string stored = null)
        {
            // A 16-byte salt; with no stored value it is filled with cryptographically random
            // bytes, so hashing the same password twice gives different strings.
            byte[] salt = new byte[16];
            if (stored == null)
                using (var random = RandomNumberGenerator.Create()) random.GetBytes(salt);
            else
                salt = Convert.FromBase64String(stored.Split(':')[0]);
            // The same password and salt always give the same string, so HashPassword(password,
            // stored) == stored checks a password against a stored value.
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, 10000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
        }

    }
}
