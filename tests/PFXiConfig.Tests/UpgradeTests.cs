/*
 * xUnit tests of the main window's instrument upgrade page, each run on the UI thread through
 * Ui.Run against a freshly reset database. OpenUpgrade logs in, moves to the upgrade tab of the
 * diagnostics page, waits for the idle status and enters a serial number. Loaded then waits until
 * the type list, the 17 LED intensity rows and the 40 scales are filled. The tests change the
 * type, wheel and scales through the form's own controls and handlers. They then check the preview
 * text, the written JSON file, the database rows and the error texts.
 */
using System.IO;
using System.Text.Json;

namespace PFXiConfig.Tests
{
    public class UpgradeTests
    {
        public UpgradeTests()
        {
            // xUnit builds a new instance for each test, so each test starts from the seed data.
            Db.Reset();
        }

        static Form1 OpenUpgrade(string serial)
        {
            Form1 form = App.OpenMainWindow();
            App.Click(form, "btnDiagnosticTools");
            App.Page(form, "tbDiagnostics");
            Parts.Get<TabControl>(form, "tbDiagnosticsMain").SelectedTab = Parts.Get<TabPage>(form, "tbUpgradeFile");
            // The serial number is entered only after the status label reads Idle...., the page's
            // settled state.
            Ui.PumpUntil(() => Parts.Get<Label>(form, "lblStatus").Text == "Idle....");
            Parts.Get<TextBox>(form, "txtDiagnosticsUpgradeSerialNumber").Text = serial;
            // Enter in the serial box is what loads the instrument; callers wait for the result.
            Parts.Enter(form, "txtDiagnosticsUpgradeSerialNumber");
            return form;
        }

        static void Loaded(Form1 form)
        {
            // Waits for all three lists together; 17 and 40 are the row and scale counts the page
            // shows for the instruments used here.
            Ui.PumpUntil(() => Parts.Get<ComboBox>(form, "cmbDiagnosticsUpgradeRequiredType").Items.Count > 0
                && Parts.Get<DataGridView>(form, "dgvDiagnosticsLEDIntensityPercentageUpgrade").Rows.Count == 17
                && Parts.Get<CheckedListBox>(form, "chlbDiagnosticsUpgradeScales").Items.Count == 40);
        }

        [Fact]
        public void AnInstrumentIsUpgradedToANewTypeWheelAndScales()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenUpgrade("100001"))
                {
                    Loaded(form);
                    // The values shown for instrument 100001 come from the seed data loaded by
                    // Db.Reset.
                    Assert.Equal("PFXi-880/L", Parts.Get<TextBox>(form, "txtDiagnosticsUpgradeDescription").Text);
                    Assert.Equal("1", Parts.Get<TextBox>(form, "txtDiagnosticsUpgradeCurrentType").Text);
                    Assert.Equal("10", Parts.Get<TextBox>(form, "txtDiagnosticsUpgradeFilterWheel").Text);
                    Assert.Equal("02:50:46:00:10:01", Parts.Get<TextBox>(form, "txtDiagnosticsUpgradeMAC").Text);
                    Assert.True(Parts.Get<CheckBox>(form, "ckbDiagnosticsUpgradeHeated").Checked);
                    Assert.Equal("admin", Parts.Get<TextBox>(form, "txtDiagnosticsUpgradeCreatedBy").Text);
                    Assert.Equal(16, Parts.Get<DataGridView>(form, "dgvDiagnosticsFilterwheel").Rows.Count);
                    var types = Parts.Get<ComboBox>(form, "cmbDiagnosticsUpgradeRequiredType");
                    Assert.Equal("PFXi-880/L", types.Text);

                    // Choosing the new type re-marks the scales. The wait reads the resulting
                    // states of items 25 and 24 instead of using a fixed delay.
                    types.SelectedIndex = types.FindStringExact("PFXi-995");
                    CheckedListBox scales = Parts.Get<CheckedListBox>(form, "chlbDiagnosticsUpgradeScales");
                    Ui.PumpUntil(() => scales.GetItemCheckState(25) == CheckState.Checked && scales.GetItemCheckState(24) == CheckState.Indeterminate);

                    App.Click(form, "btnDiagnosticsUpgradeWL");
                    TextBox wheel = Parts.Get<TextBox>(form, "txtDiagnosticsUpgradeFilterWheel");
                    wheel.Text = "2";
                    // Enter and then leaving the box: the wheel's rows are listed once
                    Parts.Enter(form, "txtDiagnosticsUpgradeFilterWheel");
                    Parts.Call(form, "txtDiagnosticsUpgradeFilterWheel_Leave", wheel, EventArgs.Empty);
                    DataGridView wavelengths = Parts.Get<DataGridView>(form, "dgvDiagnosticsFilterwheel");
                    // Waits until there are 16 rows and the first has a wavelength, then pumps
                    // another 500 ms and counts again. A second listing from the Leave handler
                    // would show up as extra rows.
                    Ui.PumpUntil(() => wavelengths.Rows.Count == 16 && wavelengths.Rows[0].Cells[1].Value.ToString() != "");
                    Ui.Pump(500);
                    Assert.Equal(16, wavelengths.Rows.Count);
                    App.Click(form, "btnDiagnosticsUpgradeFWDone");

                    App.Click(form, "btnDiagnosticsUpgradeScales");
                    // Item 1 is newly ticked. Item 24 stays Indeterminate even after being set,
                    // and the database check further down shows that its bit is not stored.
                    scales.SetItemChecked(1, true);
                    scales.SetItemChecked(24, true);
                    Assert.Equal(CheckState.Indeterminate, scales.GetItemCheckState(24));
                    App.Click(form, "btnDiagnosticsUpgradeScaleDone");

                    App.Click(form, "btnDiagnosticsUpgradePreview");
                    string preview = Parts.Get<TextBox>(form, "txtDiagnosticUpgradePreview").Text;
                    Assert.Contains("Serial Number : 100001", preview);
                    Assert.Contains("Required Type : PFXi-995", preview);
                    Assert.Contains("Filter Wheel : 2", preview);

                    // Create Upgrade File needs a purchase order
                    App.Click(form, "btnDiagnosticsCreateUpgradeFile");
                    // The first click, made with no PO entered, only sets the error on the PO box.
                    Assert.Equal("Requires PO", Parts.Get<ErrorProvider>(form, "errorProvider1").GetError(Parts.Get<TextBox>(form, "txtDiagnosticsUpgradePO")));
                    Parts.Get<TextBox>(form, "txtDiagnosticsUpgradePO").Text = "PO-77";
                    string file = Path.Combine(Path.GetTempPath(), "100001_Upgrade.json");
                    // Removing any earlier file makes the later read see only this run's output.
                    File.Delete(file);
                    // Registered before the click, because the save dialog is modal and blocks the
                    // click until answered. The main form is excluded so that only the dialog can
                    // be picked.
                    Ui.AnswerNextDialog(dialog => Dialogs.SaveAs(dialog, file), form);
                    App.Click(form, "btnDiagnosticsCreateUpgradeFile");
                    // count(*) returns a long, so the wait compares against 1L; a boxed int 1
                    // would never equal it.
                    Ui.PumpUntil(() => Db.Scalar("SELECT count(*) FROM \"PFXi\".\"Upgrades\"").Equals(1L));
                    var upgrade = JsonSerializer.Deserialize<UpgradeFileModel>(File.ReadAllText(file));
                    Assert.Equal(100001, upgrade.uiSerialNo);
                    // The JSON carries the chosen PFXi-995 as type 4, the same value checked in
                    // InstrumentConfig after the upgrade.
                    Assert.Equal(4, upgrade.ucInstrumentType);
                    Assert.Equal("2", upgrade.FilterWheel);
                    Assert.Equal("PO-77", upgrade.PO);
                    Assert.Equal("admin", Db.Scalar("SELECT \"GeneratedBy\" FROM \"PFXi\".\"Upgrades\" WHERE \"PO\" = 'PO-77'"));

                    // Print Details renders the configuration report
                    string report = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "100001_ConfigurationReport.PDF");
                    File.Delete(report);
                    string cwd = Environment.CurrentDirectory;
                    // Relative paths used during the click resolve against the test output folder;
                    // the previous working directory is restored right after.
                    Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    App.Click(form, "btnPrintDetails");
                    Environment.CurrentDirectory = cwd;
                    Assert.True(File.Exists(report));
                    // The recording xdg-open logs each path it is handed, so this wait shows the
                    // program asked the desktop to open the PDF.
                    Ui.PumpUntil(() => File.Exists(Ui.Opened) && File.ReadAllText(Ui.Opened).Contains("100001_ConfigurationReport.PDF"));

                    App.Click(form, "btnDiagnosticsUpgradeInstrument");
                    TextBox previewBox = Parts.Get<TextBox>(form, "txtDiagnosticUpgradePreview");
                    // Waits for either ending, so a failed upgrade ends the wait at once and fails
                    // on the assert below instead of timing out.
                    Ui.PumpUntil(() => previewBox.Text.EndsWith("Instrument upgraded") || previewBox.Text.EndsWith("Upgrade failed"));
                    Assert.EndsWith("Instrument upgraded", previewBox.Text);
                    // Compared as int: Assert.Equal on a boxed value uses Equals, so the column
                    // must read back as an int; a long 4 would not match.
                    Assert.Equal(4, Db.Scalar("SELECT \"InstType\" FROM \"PFXi\".\"InstrumentConfig\" WHERE \"SerialNo\" = 100001"));
                    Assert.Equal(2, Db.Scalar("SELECT \"FilterWheel\" FROM \"PFXi\".\"InstrumentConfig\" WHERE \"SerialNo\" = 100001"));
                    long scales0 = (long)Db.Scalar("SELECT \"Scales0\" FROM \"PFXi\".\"InstrumentConfig\" WHERE \"SerialNo\" = 100001");
                    // Bit masks on Scales0. 1L << 1 is 2, so the first assert holds only when the
                    // bit for item 1, ticked above, is set. 1L << 24 is 16777216, and that bit
                    // must be clear even though item 24 was set while Indeterminate.
                    Assert.Equal(1L << 1, scales0 & (1L << 1));
                    Assert.Equal(0, scales0 & (1L << 24));

                    // Set Current Scales needs a serial number in the box
                    Parts.Get<TabControl>(form, "tbcUpgradeMain").SelectedTab = Parts.Get<TabPage>(form, "tpScales");
                    TextBox serial = Parts.Get<TextBox>(form, "txtDiagnosticsUpgradeSerialNumber");
                    // Blanking the box is the input under test; the number is put back afterwards
                    // for the steps that follow.
                    serial.Text = "";
                    App.Click(form, "btnDiagnosticsUpgradeSetCurrentScales");
                    // The error is waited for because it may appear after the click returns.
                    Ui.PumpUntil(() => Parts.Get<ErrorProvider>(form, "errorProvider1").GetError(serial) != "");
                    Assert.Equal("Need a valid number", Parts.Get<ErrorProvider>(form, "errorProvider1").GetError(serial));
                    serial.Text = "100001";

                    // The instrument now reports the new type
                    Parts.Get<TabControl>(form, "tbDiagnosticsMain").SelectedTab = Parts.Get<TabPage>(form, "tbReference");
                    App.Click(form, "btnDiagnosticsGetMeasurementData");
                    TextBox data = Parts.Get<TextBox>(form, "txtDiagnosticsMeasurementData");
                    // Waits for the serial line first, so the type assert reads a complete report.
                    Ui.PumpUntil(() => data.Text.Contains("Serial Number : 100001"));
                    Assert.Contains("Instrument Type : PFXi type 4", data.Text);
                }
            });
        }

        [Theory]
        [InlineData("1", true)]    // free, type 0, not archived
        [InlineData("10", true)]   // the instrument's own wheel
        [InlineData("3", false)]   // archived
        [InlineData("4", false)]   // type 1 wheel for a type 0 instrument
        [InlineData("11", false)]  // another instrument's wheel
        public void OnlyFreeUnarchivedWheelsOfTheRightTypeOrItsOwnPass(string wheelNumber, bool passes)
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenUpgrade("100001"))
                {
                    Loaded(form);
                    App.Click(form, "btnDiagnosticsUpgradeWL");
                    TextBox wheel = Parts.Get<TextBox>(form, "txtDiagnosticsUpgradeFilterWheel");
                    DataGridView wavelengths = Parts.Get<DataGridView>(form, "dgvDiagnosticsFilterwheel");
                    // Clearing the grid first means any row the wait sees comes from this wheel
                    // check.
                    wavelengths.Rows.Clear();
                    wheel.Text = wheelNumber;
                    // Leave is called directly, because focus never actually moves in the test.
                    Parts.Call(form, "txtDiagnosticsUpgradeFilterWheel_Leave", wheel, EventArgs.Empty);
                    ErrorProvider errors = Parts.Get<ErrorProvider>(form, "errorProvider1");
                    // Either outcome ends the wait: rows for an accepted wheel, or an error for a
                    // refused one.
                    Ui.PumpUntil(() => wavelengths.Rows.Count > 0 || errors.GetError(wheel) != "");
                    Assert.Equal(passes, errors.GetError(wheel) == "");

                    // A refused wheel is not used: the upgrade keeps the instrument's own wheel
                    App.Click(form, "btnDiagnosticsUpgradeFWDone");
                    App.Click(form, "btnDiagnosticsUpgradePreview");
                    // The line end makes the match exact; without it, "Filter Wheel : 1" would
                    // also match the text for wheel 10.
                    Assert.Contains("Filter Wheel : " + (passes ? wheelNumber : "10") + "\r\n", Parts.Get<TextBox>(form, "txtDiagnosticUpgradePreview").Text);
                }
            });
        }

        [Fact]
        public void TheMeasurementDataScaleListTicksTheInstrumentsOwnScales()
        {
            Ui.Run(() =>
            {
                using (Form1 form = App.OpenMainWindow())
                {
                    // Calls the loader directly with a nullable serial number, bypassing the
                    // serial box and Enter.
                    Parts.Call(form, "FillDiagnosticsUpgradeForm", (int?)100003);
                    CheckedListBox listed = Parts.Get<CheckedListBox>(form, "lbDiagnosticsUpgradeScales");
                    // The checked items are compared in list order, so a change of order also
                    // fails the test.
                    Assert.Equal(new[] { "Lovibond Red", "Lovibond Yellow", "Klett", "ADMI" }, listed.CheckedItems.Cast<string>());
                }
            });
        }

        [Fact]
        public void OnlyTypesOfTheWheelsCategoryAreOffered()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenUpgrade("100002"))
                {
                    Loaded(form);
                    var types = Parts.Get<ComboBox>(form, "cmbDiagnosticsUpgradeRequiredType");
                    // The display texts are sorted before comparing, so the order the list offers
                    // them in does not matter; GetItemText gives the shown text even for bound
                    // items.
                    Assert.Equal(new[] { "PFXi-195/1", "PFXi-195/2" }, types.Items.Cast<object>().Select(i => types.GetItemText(i)).OrderBy(t => t));
                }
            });
        }

        [Theory]
        [InlineData("12a", "Need a valid number")]
        [InlineData("999999", "Unable to find this instrument")]
        public void ANonNumericOrUnknownSerialShowsItsError(string serial, string error)
        {
            Ui.Run(() =>
            {
                // OpenUpgrade enters the serial even when it is not a number; the resulting error
                // is then waited for on the serial box.
                using (Form1 form = OpenUpgrade(serial))
                {
                    TextBox box = Parts.Get<TextBox>(form, "txtDiagnosticsUpgradeSerialNumber");
                    ErrorProvider errors = Parts.Get<ErrorProvider>(form, "errorProvider1");
                    Ui.PumpUntil(() => errors.GetError(box) != "");
                    Assert.Equal(error, errors.GetError(box));

                    // No wheel can be checked while no instrument is loaded
                    App.Click(form, "btnDiagnosticsUpgradeWL");
                    TextBox wheel = Parts.Get<TextBox>(form, "txtDiagnosticsUpgradeFilterWheel");
                    wheel.Text = "2";
                    // With no instrument loaded, the wheel check refuses any number, 2 here, with
                    // its own error.
                    Parts.Call(form, "txtDiagnosticsUpgradeFilterWheel_Leave", wheel, EventArgs.Empty);
                    Ui.PumpUntil(() => errors.GetError(wheel) != "");
                    Assert.Equal("No instrument loaded", errors.GetError(wheel));
                }
            });
        }
    }
}
