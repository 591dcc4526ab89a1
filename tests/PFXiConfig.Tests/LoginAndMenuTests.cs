/*
 * Checks the login dialog and the main menu. A refused login leaves the dialog open with a reason
 * in its message label and no current user, a good one returns OK and sets Program._User, and
 * Cancel closes the dialog. Menu buttons switch Form1 to their tab pages and each page's own
 * button returns to the menu, while a service login hides user access and the extra diagnostics.
 */
namespace PFXiConfig.Tests
{
    public class LoginAndMenuTests
    {
        public LoginAndMenuTests()
        {
            // xUnit makes a new instance for every test, so the seeded users are restored before
            // each one.
            Db.Reset();
        }

        [Fact]
        public void SeededAdministratorLogsInAndOthersAreRefused()
        {
            Ui.Run(() =>
            {
                // Cleared first so the failed attempt can be shown to leave no user set.
                Program._User = null;
                using (var login = new LoginForm())
                {
                    // App.LogIn hands back the dialog's result; None means the dialog stays open
                    // for another try.
                    Assert.Equal(DialogResult.None, App.LogIn(login, "admin", "wrong"));
                    Assert.Equal("Wrong password", Parts.Get<Label>(login, "lblLoginMessage").Text);
                    Assert.True(login.Visible);
                    Assert.Null(Program._User);

                    // The seeded administrator's credentials log in and become Program._User.
                    Assert.Equal(DialogResult.OK, App.LogIn(login, "admin", "admin"));
                    Assert.Equal("admin", Program._User.Username);
                }
                using (var login = new LoginForm())
                {
                    // Shown first, so Visible being false afterwards shows that Cancel hid it.
                    login.Show();
                    Parts.Get<Button>(login, "btnLoginCancel").PerformClick();
                    Assert.Equal(DialogResult.Cancel, login.DialogResult);
                    Assert.False(login.Visible);
                }
            });
        }

        [Theory]
        [InlineData("nobody", "x", "Unknown user")]
        [InlineData("", "x", "Enter your user name")]
        [InlineData("blocked", "blocked", "This user is not authorised")]
        public void RefusedLoginsSayWhyAndKeepTheDialogOpen(string user, string password, string message)
        {
            Ui.Run(() =>
            {
                using (var login = new LoginForm())
                {
                    Assert.Equal(DialogResult.None, App.LogIn(login, user, password));
                    Assert.Equal(message, Parts.Get<Label>(login, "lblLoginMessage").Text);
                    Assert.True(login.Visible);
                }
            });
        }

        [Fact]
        public void MenuButtonsOpenTheirPagesAndMainMenuReturns()
        {
            Ui.Run(() =>
            {
                using (Form1 form = App.OpenMainWindow())
                {
                    // An administrator sees the users button and its picture.
                    Assert.True(Parts.Get<Button>(form, "btnUsers").Visible);
                    Assert.True(Parts.Get<PictureBox>(form, "pbUsers").Visible);

                    App.Click(form, "btnFilterWheel");
                    App.Page(form, "tbCreateFilterWheel");
                    App.Click(form, "btnFilterWheelExit");
                    App.Page(form, "tbMenu");
                    App.Click(form, "btnInstruments");
                    App.Page(form, "tbInstBase");
                    App.Click(form, "btnMainMenu");
                    App.Page(form, "tbMenu");
                    App.Click(form, "btnDiagnosticTools");
                    App.Page(form, "tbDiagnostics");
                    App.Click(form, "btnDiagnosticsLampMainMenu");
                    App.Page(form, "tbMenu");
                    App.Click(form, "btnUsers");
                    App.Page(form, "tbUser");
                    // On the users page, button7 is the way back to the menu.
                    App.Click(form, "button7");
                    App.Page(form, "tbMenu");
                }
            });
        }

        [Fact]
        public void UserAccessAndExtraDiagnosticsAreHiddenFromAServiceAgent()
        {
            Ui.Run(() =>
            {
                // Opening as the service user changes what the menu and diagnostics show.
                using (Form1 form = App.OpenMainWindow("service"))
                {
                    Assert.False(Parts.Get<Button>(form, "btnUsers").Visible);
                    Assert.False(Parts.Get<PictureBox>(form, "pbUsers").Visible);
                    App.Click(form, "btnDiagnosticTools");
                    App.Page(form, "tbDiagnostics");
                    Parts.Get<TabControl>(form, "tbDiagnosticsMain").SelectedTab = Parts.Get<TabPage>(form, "tbReference");
                    // The pump lets the tab change run its handlers before the button's visibility
                    // is checked.
                    Ui.Pump(100);
                    Assert.False(Parts.Get<Button>(form, "btnDiagnosticsGetMeasurementData").Visible);
                }
            });
        }
    }
}
