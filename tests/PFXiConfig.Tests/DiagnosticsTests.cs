/*
 * Each test starts from a reset database, opens Form1 through the App helper, clicks named
 * controls, and uses Ui.PumpUntil to wait for labels, grids, error texts or files to reach the
 * expected values. OpenDiagnostics brings a test to a chosen tab of the diagnostics page and waits
 * for the idle status before any command is sent. ClickShowsStatus checks status messages that may
 * be overwritten before they can be read. Two tests drive the running instrument, one calls the
 * gain-table handler directly with a hand-made response packet, and one checks how an invalid step
 * count is refused.
 */
using System.IO;

namespace PFXiConfig.Tests
{
    public class DiagnosticsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the database is reset before every test
        /// rather than once per class.
        /// </summary>
        public DiagnosticsTests()
        {
            Db.Reset();
        }

        /// <summary>
        /// The caller owns the returned form and disposes it; each test does this with a using
        /// block.
        /// </summary>
        static Form1 OpenDiagnostics(string tab)
        {
            Form1 form = App.OpenMainWindow();
            App.Click(form, "btnDiagnosticTools");
            App.Page(form, "tbDiagnostics");
            Parts.Get<TabControl>(form, "tbDiagnosticsMain").SelectedTab = Parts.Get<TabPage>(form, tab);
            // The first status answer arms the command handshake
            Ui.PumpUntil(() => Parts.Get<Label>(form, "lblStatus").Text == "Idle....");
            return form;
        }

        // The status line is soon overwritten by the next status poll, so every text it shows is kept.
        static void ClickShowsStatus(Form1 form, string button, string status)
        {
            var seen = new List<string>();
            Label line = Parts.Get<Label>(form, "lblStatus");
            // The list keeps every status text that appears, so the wait below succeeds even when
            // the poll replaces the status before PumpUntil looks at it.
            EventHandler keep = (s, e) => seen.Add(line.Text);
            line.TextChanged += keep;
            App.Click(form, button);
            Ui.PumpUntil(() => seen.Contains(status));
            // Removing the handler keeps it from recording status changes after this call returns.
            line.TextChanged -= keep;
        }

        [Fact]
        public void LampWheelDetectorAndScreenButtonsDriveTheInstrument()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenDiagnostics("tpLampControl"))
                {
                    App.Click(form, "btnDiagnosticsLamp");
                    Ui.PumpUntil(() => Parts.Get<Label>(form, "lblDiagnosticsLamp").Text == "On");
                    Assert.Equal("Turn Lamp Off", Parts.Get<Button>(form, "btnDiagnosticsLamp").Text);
                    Assert.Equal("On", Parts.Get<Label>(form, "lblLamp").Text);

                    var tabs = Parts.Get<TabControl>(form, "tbDiagnosticsMain");
                    tabs.SelectedTab = Parts.Get<TabPage>(form, "tbFilterWheelControl");
                    ClickShowsStatus(form, "btnDiagnosticsHome", "Send filter wheel to Home...");
                    Parts.Get<TextBox>(form, "txtDiagnosticsStepsEdit").Text = "3";
                    // The status message repeats the step count as typed, so "3" appears in the
                    // expected text.
                    ClickShowsStatus(form, "btnDiagnosticsGoToFilter", "Moveing filter wheel to filter 3 .....");

                    tabs.SelectedTab = Parts.Get<TabPage>(form, "tbDetector");
                    DataGridView gains = Parts.Get<DataGridView>(form, "dgvDiagnosticsADCGain");
                    // The gain grid already has its 16 rows before any values are fetched.
                    Assert.Equal(16, gains.Rows.Count);
                    TextBox adc = Parts.Get<TextBox>(form, "txtDiagnosticsRawADC");
                    Assert.Equal("0.00", adc.Text);
                    App.Click(form, "btnDiagnosticsGetADC");
                    Ui.PumpUntil(() => adc.Text != "0.00");
                    // This reading was taken with the lamp on; the final step compares the dark
                    // reading against it.
                    int atFilter3 = int.Parse(adc.Text);

                    App.Click(form, "btnDiagnosticsGetGainValues");
                    Ui.PumpUntil(() => gains.Rows[0].Cells[1].Value?.ToString() == "1.01");
                    Assert.True(gains.Visible);
                    App.Click(form, "btnAutoSetGain");
                    // Auto gain only has to move one row away from the 1.01 that every row showed
                    // after the fetch.
                    Ui.PumpUntil(() => gains.Rows.Cast<DataGridViewRow>().Any(r => r.Cells[1].Value?.ToString() != "1.01"));

                    tabs.SelectedTab = Parts.Get<TabPage>(form, "tbScreen");
                    App.Click(form, "btnDiagnosticsBackLight");
                    Ui.PumpUntil(() => Parts.Get<Button>(form, "btnDiagnosticsBackLight").Text == "Backlight off");
                    App.Click(form, "btnDiagnosticsFillScreen");
                    // The return button is shown only while the screen is filled, so its
                    // visibility shows when the fill starts and ends.
                    Ui.PumpUntil(() => Parts.Get<Button>(form, "btnDiagnosticsReturnScreen").Visible);
                    App.Click(form, "btnDiagnosticsReturnScreen");
                    Ui.PumpUntil(() => !Parts.Get<Button>(form, "btnDiagnosticsReturnScreen").Visible);

                    // Lamp off again: the dark reading is lower than the lit one
                    tabs.SelectedTab = Parts.Get<TabPage>(form, "tpLampControl");
                    App.Click(form, "btnDiagnosticsLamp");
                    Ui.PumpUntil(() => Parts.Get<Label>(form, "lblDiagnosticsLamp").Text == "Off");
                    tabs.SelectedTab = Parts.Get<TabPage>(form, "tbDetector");
                    // The previous reading would already satisfy a "not 0.00" wait, so the box is
                    // cleared and the wait is for any new text.
                    adc.Text = "";
                    App.Click(form, "btnDiagnosticsGetADC");
                    Ui.PumpUntil(() => adc.Text != "");
                    Assert.True(int.Parse(adc.Text) < atFilter3);
                }
            });
        }

        [Fact]
        public void GainBytesShowAsFactorsFromOneToTwo()
        {
            Ui.Run(() =>
            {
                using (Form1 form = App.OpenMainWindow())
                {
                    // Only the first three bytes are set; every other byte of the buffer stays
                    // zero.
                    var response = new Form1.PFX_RESPONSE_PACKET { ucaBuffer = new byte[1016] };
                    response.ucaBuffer[0] = 255;
                    response.ucaBuffer[1] = 0;
                    response.ucaBuffer[2] = 128;
                    Parts.Call(form, "GET_ADC_TABLE", response);
                    DataGridView gains = Parts.Get<DataGridView>(form, "dgvDiagnosticsADCGain");
                    Assert.Equal(16, gains.Rows.Count);
                    // The expected values lie on a line from 2.01 at byte 0 to 1.01 at byte 255;
                    // byte 128 gives 2.01 − 128/255 ≈ 1.51.
                    Assert.Equal(new[] { "1.01", "2.01", "1.51" }, gains.Rows.Cast<DataGridViewRow>().Take(3).Select(r => r.Cells[1].Value.ToString()));
                    Assert.Equal("420", gains.Rows[0].Cells[0].Value);
                }
            });
        }

        [Fact]
        public void AWheelMoveWithoutAStepCountIsRefused()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenDiagnostics("tbFilterWheelControl"))
                {
                    // A minus key is rejected, so a negative step count cannot be typed.
                    Assert.False(Parts.KeyAccepted(form, "txtDiagnosticsStepsEdit", '-'));
                    Parts.Get<TextBox>(form, "txtDiagnosticsStepsEdit").Text = "";
                    App.Click(form, "btnDiagnosticsMoveSteps");
                    // The refusal appears as an ErrorProvider message on the button that was
                    // clicked, not as a dialog.
                    Assert.Equal("Enter X", Parts.Get<ErrorProvider>(form, "errorProvider1").GetError(Parts.Get<Button>(form, "btnDiagnosticsMoveSteps")));

                    // A count too large for a whole number is refused too, and the page stays usable
                    Parts.Get<TextBox>(form, "txtDiagnosticsStepsEdit").Text = "99999999999";
                    App.Click(form, "btnDiagnosticsPerformHomes");
                    Assert.Equal("Enter X", Parts.Get<ErrorProvider>(form, "errorProvider1").GetError(Parts.Get<Button>(form, "btnDiagnosticsPerformHomes")));
                    // The Home button is still enabled, so a refused count leaves the page usable.
                    Assert.True(Parts.Get<Button>(form, "btnDiagnosticsHome").Enabled);
                }
            });
        }

        [Fact]
        public void ReferenceReadingsAreSavedAndMeasurementDataShown()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenDiagnostics("tbReference"))
                {
                    App.Click(form, "btnDiagnosticsGetMeasurementData");
                    TextBox data = Parts.Get<TextBox>(form, "txtDiagnosticsMeasurementData");
                    Ui.PumpUntil(() => data.Text.Contains("Firmware Version"));
                    Assert.Contains("Observer : ", data.Text);
                    Assert.Contains("Heater Temperature : ", data.Text);

                    string file = Path.Combine(Path.GetTempPath(), "PFXiReference.xlsx");
                    // Deleting the file first means File.Exists in the wait can only be true after
                    // this save writes it.
                    File.Delete(file);
                    // The answer is set up before the click because the save dialog opens during
                    // the click.
                    Ui.AnswerNextDialog(dialog => Dialogs.SaveAs(dialog, file), form);
                    App.Click(form, "btnDiagnosticsSaveRefReadings");
                    // Waiting for the button to be enabled again as well as for the file means the
                    // save has finished before the workbook is opened.
                    Ui.PumpUntil(() => File.Exists(file) && Parts.Get<Button>(form, "btnDiagnosticsSaveRefReadings").Enabled);
                    using (var book = new ClosedXML.Excel.XLWorkbook(file))
                    {
                        var sheet = book.Worksheet("Results");
                        Assert.Equal(new[] { "Dark Ref", "Light Ref", "Filter Reading", "Centre W/L" }, sheet.Row(1).Cells(1, 4).Select(c => c.GetString()));
                        // One header row and 16 reading rows make 17.
                        Assert.Equal(17, sheet.LastRowUsed().RowNumber());
                        // In the first reading row the light reference is higher than the dark
                        // reference.
                        Assert.True(sheet.Cell(2, 2).GetValue<long>() > sheet.Cell(2, 1).GetValue<long>());
                    }

                    // A file that cannot be written is reported, not passed over as saved
                    Form message = null;
                    Ui.AnswerNextDialog(dialog =>
                    {
                        // The error box appears after the save dialog closes, so its answer is set
                        // up inside the dialog handler. The handler stores the box, which lets the
                        // wait below check that it was shown.
                        Ui.AnswerNextDialog(box => { message = box; box.Close(); }, form, dialog);
                        // New files cannot be created under /proc, so writing the workbook there
                        // fails.
                        Dialogs.SaveAs(dialog, "/proc/PFXiReference.xlsx");
                    }, form);
                    App.Click(form, "btnDiagnosticsSaveRefReadings");
                    Ui.PumpUntil(() => message != null && Parts.Get<Button>(form, "btnDiagnosticsSaveRefReadings").Enabled);
                }
            });
        }
    }
}
