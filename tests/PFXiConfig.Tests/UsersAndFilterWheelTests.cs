/*
 * xUnit tests of the main window's user page and filter wheel page, each run on the UI thread
 * through Ui.Run after the database is reset from the seed script. SaveUser fills the user form,
 * picks a role and clicks Save, then waits for a message or for an error on one of the three
 * boxes. The stored rows are read back with Db.Scalar. OpenWheelPage opens the wheel page once its
 * type and instrument lists are filled. The wheel tests enter or create wheels, edit the
 * wavelength grid, and check the stored tenths, the cell errors and the field errors.
 */
namespace PFXiConfig.Tests
{
    public class UsersAndFilterWheelTests
    {
        public UsersAndFilterWheelTests()
        {
            Db.Reset();
        }

        static void SaveUser(Form1 form, string user, string password, string confirm, string role)
        {
            Parts.Get<TextBox>(form, "txtUsername").Text = user;
            Parts.Get<TextBox>(form, "txtPassword").Text = password;
            Parts.Get<TextBox>(form, "txtConfirmPassword").Text = confirm;
            // The role is chosen by the field name of its radio button, such as rbAdministrator.
            Parts.Get<RadioButton>(form, role).Checked = true;
            App.Click(form, "btnUserSave");
            // Any of four signals ends the wait: the message label for a save, or an error on the
            // user name, password or confirm box for a refusal.
            Ui.PumpUntil(() => Parts.Get<Label>(form, "lblUserMessage").Text != "" || Parts.Get<ErrorProvider>(form, "errorProvider1").GetError(Parts.Get<TextBox>(form, "txtUsername")) != ""
                || Parts.Get<ErrorProvider>(form, "errorProvider1").GetError(Parts.Get<TextBox>(form, "txtPassword")) != ""
                || Parts.Get<ErrorProvider>(form, "errorProvider1").GetError(Parts.Get<TextBox>(form, "txtConfirmPassword")) != "");
        }

        [Fact]
        public void SaveUserCreatesAnAdministratorThenUpdatesThePasswordAndRole()
        {
            Ui.Run(() =>
            {
                using (Form1 form = App.OpenMainWindow())
                {
                    App.Click(form, "btnUsers");
                    App.Page(form, "tbUser");
                    SaveUser(form, "newadmin", "secret", "secret", "rbAdministrator");
                    Assert.Equal("Save successful!", Parts.Get<Label>(form, "lblUserMessage").Text);
                    // The administrator role is stored as 4 here, and the service agent role as 1
                    // further down. Both are compared as int, so the column must read back as an
                    // int.
                    Assert.Equal(4, Db.Scalar("SELECT \"Role\" FROM \"PFXi\".\"UserPassword\" WHERE \"Username\" = 'newadmin'"));

                    SaveUser(form, "newadmin", "other", "other", "rbServiceAgent");
                    Assert.Equal("Save successful!", Parts.Get<Label>(form, "lblUserMessage").Text);
                    // Only a salted hash of the password is stored, and it logs in
                    Assert.DoesNotContain("other", (string)Db.Scalar("SELECT \"Password\" FROM \"PFXi\".\"UserPassword\" WHERE \"Username\" = 'newadmin'"));
                    using (var login = new LoginForm())
                    {
                        // A fresh LoginForm checks the new password against the stored value; a
                        // refused login fails the assert.
                        Assert.Equal(DialogResult.OK, App.LogIn(login, "newadmin", "other"));
                    }
                    Assert.Equal(1, Db.Scalar("SELECT \"Role\" FROM \"PFXi\".\"UserPassword\" WHERE \"Username\" = 'newadmin'"));

                    // Entering an existing user shows that user's role
                    Parts.Get<TextBox>(form, "txtUsername").Text = "admin";
                    Parts.Enter(form, "txtUsername");
                    // Enter on an existing user name loads that user's role; the wait ends once
                    // the administrator button is checked.
                    Ui.PumpUntil(() => Parts.Get<RadioButton>(form, "rbAdministrator").Checked);
                }
            });
        }

        [Theory]
        [InlineData("", "pw", "pw", "txtUsername", "Need a username")]
        [InlineData("someone", "", "", "txtPassword", "Need a Password")]
        [InlineData("someone", "pw", "other", "txtConfirmPassword", "Password mismatch")]
        public void RefusedUserInputShowsItsErrorAndSavesNothing(string user, string password, string confirm, string box, string error)
        {
            Ui.Run(() =>
            {
                using (Form1 form = App.OpenMainWindow())
                {
                    App.Click(form, "btnUsers");
                    App.Page(form, "tbUser");
                    SaveUser(form, user, password, confirm, "rbUser");
                    Assert.Equal(error, Parts.Get<ErrorProvider>(form, "errorProvider1").GetError(Parts.Get<TextBox>(form, box)));
                    // 3L is the row count left by the reset, so any saved row would raise it;
                    // count(*) returns a long, hence the L.
                    Assert.Equal(3L, Db.Scalar("SELECT count(*) FROM \"PFXi\".\"UserPassword\""));

                    // Typing in the box clears its error
                    Parts.Get<TextBox>(form, box).Text += "x";
                    // The error is checked without pumping, so it must clear synchronously as the
                    // text changes.
                    Assert.Equal("", Parts.Get<ErrorProvider>(form, "errorProvider1").GetError(Parts.Get<TextBox>(form, box)));
                }
            });
        }

        static Form1 OpenWheelPage()
        {
            Form1 form = App.OpenMainWindow();
            App.Click(form, "btnFilterWheel");
            App.Page(form, "tbCreateFilterWheel");
            // Waits for 5 wheel types and at least one listed instrument, so every test starts on
            // a filled page.
            Ui.PumpUntil(() => Parts.Get<ComboBox>(form, "cmbFilterWheelType").Items.Count == 5 && Parts.Get<ListBox>(form, "lbFilterWheelInstruments").Items.Count > 0);
            return form;
        }

        [Fact]
        public void NewWheelIsMeasuredAndSavedInTenthsWithTheArchiveFlag()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenWheelPage())
                {
                    Assert.Equal("3", Parts.Get<Label>(form, "lblFilterWheelCount").Text);
                    // TextboxInstType fills later than the page, so the test waits for it to reach
                    // 5 items; cmbInstType already holds 4.
                    Ui.PumpUntil(() => Parts.Get<ComboBox>(form, "TextboxInstType").Items.Count == 5);
                    Assert.Equal(4, Parts.Get<ComboBox>(form, "cmbInstType").Items.Count);

                    var type = Parts.Get<ComboBox>(form, "cmbFilterWheelType");
                    type.SelectedIndex = type.FindStringExact("195");
                    // With type 195 chosen, the button asks for a new wheel number, which the seed
                    // data makes 13.
                    App.Click(form, "btnNewFilterWheelNo");
                    TextBox id = Parts.Get<TextBox>(form, "txtFilterWheelID");
                    Ui.PumpUntil(() => id.Text != "");
                    Assert.Equal("13", id.Text);

                    var grid = Parts.Get<DataGridView>(form, "dataGridView1");
                    // The first nine rows are the ones this test fills; each measured value in
                    // column 1 is derived from the value in column 0.
                    Ui.PumpUntil(() => grid.Rows.Count >= 9);
                    for (int i = 0; i < 9; i++)
                    {
                        // Each measured value is its column 0 value plus 1.5, for example 420 +
                        // 1.5 = 421.5.
                        grid[1, i].Value = (double.Parse(grid[0, i].Value.ToString()) + 1.5).ToString();
                    }
                    Parts.Get<CheckBox>(form, "chkArchive").Checked = true;
                    App.Click(form, "btnSaveFilterWheel");
                    Ui.PumpUntil(() => id.Text == "");
                    // Stored in tenths: 421.5 is saved as 4215, and the ninth row, 710 + 1.5 =
                    // 711.5, as 7115.
                    Assert.Equal(4215, Db.Scalar("SELECT \"WL1\" FROM \"PFXi\".\"FilterWheel\" WHERE \"WheelId\" = 13"));
                    Assert.Equal(7115, Db.Scalar("SELECT \"WL9\" FROM \"PFXi\".\"FilterWheel\" WHERE \"WheelId\" = 13"));
                    Assert.Equal(true, Db.Scalar("SELECT \"Archive\" FROM \"PFXi\".\"FilterWheel\" WHERE \"WheelId\" = 13"));
                    // Type 195 is stored as WheelType 1.
                    Assert.Equal(1, Db.Scalar("SELECT \"WheelType\" FROM \"PFXi\".\"FilterWheel\" WHERE \"WheelId\" = 13"));

                    // Entering its number loads its type and measured wavelengths
                    id.Text = "13";
                    Parts.Enter(form, "txtFilterWheelID");
                    // Waits on the last of the nine rows, so the first row checked below is
                    // already filled; values come back as text in whole units, such as 421.5.
                    Ui.PumpUntil(() => grid.Rows.Count >= 9 && (grid[1, 8].Value?.ToString() ?? "") == "711.5");
                    Assert.Equal("195", type.Text);
                    Assert.Equal("421.5", grid[1, 0].Value);
                    Assert.True(Parts.Get<CheckBox>(form, "chkArchive").Checked);

                    App.Click(form, "btnFilterWheelExit");
                    App.Page(form, "tbMenu");
                    // Opening the page again lists each type once
                    App.Click(form, "btnFilterWheel");
                    // Half a second lets the refill finish; a list that appended the types again
                    // would then hold more than 5 items.
                    Ui.Pump(500);
                    Assert.Equal(5, type.Items.Count);
                }
            });
        }

        [Fact]
        public void AWheelOutsideTheToleranceIsMarkedAndNotStored()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenWheelPage())
                {
                    TextBox id = Parts.Get<TextBox>(form, "txtFilterWheelID");
                    id.Text = "1";
                    Parts.Enter(form, "txtFilterWheelID");
                    var grid = Parts.Get<DataGridView>(form, "dataGridView1");
                    Ui.PumpUntil(() => grid.Rows.Count >= 16 && (grid[1, 15].Value?.ToString() ?? "") != "");
                    // WL2 is read before the edits so the test can show that the refused save left
                    // the row unchanged.
                    object before = Db.Scalar("SELECT \"WL2\" FROM \"PFXi\".\"FilterWheel\" WHERE \"WheelId\" = 1");

                    grid[1, 0].Value = "422.1";   // more than 2.0 above 420
                    grid[1, 1].Value = "442.9";   // more than 2.0 below 445
                    grid[1, 2].Value = "abc";
                    App.Click(form, "btnSaveFilterWheel");
                    // The cell errors appear after the click; the wait watches the first cell's
                    // error.
                    Ui.PumpUntil(() => grid[1, 0].ErrorText != "");
                    Assert.Equal("Value to high", grid[1, 0].ErrorText);
                    Assert.Equal("Value to low", grid[1, 1].ErrorText);
                    Assert.Equal("Not a Value", grid[1, 2].ErrorText);
                    // Row 3 was not edited, so its ErrorText stays empty.
                    Assert.Equal("", grid[1, 3].ErrorText);
                    Assert.Equal(before, Db.Scalar("SELECT \"WL2\" FROM \"PFXi\".\"FilterWheel\" WHERE \"WheelId\" = 1"));
                    // A refused save keeps the number in the box, unlike the successful save in
                    // the test above, which clears it.
                    Assert.Equal("1", id.Text);
                }
            });
        }

        [Theory]
        [InlineData("99", "Wheel not found")]
        [InlineData("x1", "Need a valid number")]
        [InlineData("", "No filter wheel ID")]
        public void AnUnknownOrNonNumericWheelNumberShowsItsError(string number, string error)
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenWheelPage())
                {
                    TextBox id = Parts.Get<TextBox>(form, "txtFilterWheelID");
                    id.Text = number;
                    // The wheel number is checked when Enter is pressed, and each input leads to
                    // its own error text on the box.
                    Parts.Enter(form, "txtFilterWheelID");
                    ErrorProvider errors = Parts.Get<ErrorProvider>(form, "errorProvider1");
                    Ui.PumpUntil(() => errors.GetError(id) != "");
                    Assert.Equal(error, errors.GetError(id));
                }
            });
        }

        [Fact]
        public void TheOldKlettWheelIsRefused()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenWheelPage())
                {
                    TextBox id = Parts.Get<TextBox>(form, "txtFilterWheelID");
                    id.Text = "8";
                    var type = Parts.Get<ComboBox>(form, "cmbFilterWheelType");
                    // Choosing the Klett type for an existing wheel number is refused, and no rows
                    // are listed.
                    type.SelectedIndex = type.FindStringExact("195/Klett");
                    ErrorProvider errors = Parts.Get<ErrorProvider>(form, "errorProvider1");
                    Ui.PumpUntil(() => errors.GetError(type) != "");
                    Assert.Equal("We are unable to produce Klett filte rwheels any more", errors.GetError(type));
                    Assert.Equal(0, Parts.Get<DataGridView>(form, "dataGridView1").Rows.Count);

                    // A blank number is a new wheel: the Klett type shows its rows
                    id.Text = "";
                    // Setting the same index again raises no change event, so the selection moves
                    // to 195 and back to make the Klett choice run again with a blank number.
                    type.SelectedIndex = type.FindStringExact("195");
                    type.SelectedIndex = type.FindStringExact("195/Klett");
                    // The Klett type lists 10 rows for a new wheel.
                    Ui.PumpUntil(() => Parts.Get<DataGridView>(form, "dataGridView1").Rows.Count == 10);
                    Assert.Equal("", errors.GetError(type));

                    // Saving under a number that is not one asks for a number
                    id.Text = "x1";
                    App.Click(form, "btnSaveFilterWheel");
                    Ui.PumpUntil(() => errors.GetError(id) != "");
                    Assert.Equal("Need a valid number", errors.GetError(id));
                }
            });
        }
    }
}
