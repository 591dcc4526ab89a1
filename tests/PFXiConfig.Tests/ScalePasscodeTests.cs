/*
 * Tests the diagnostics page that makes unlock codes for colour scales. A serial is entered on the
 * scale passcode tab, a scale and purchase order are chosen, and the unlock button writes a row to
 * the Upgrades table, sets the scale's bit in the instrument's configuration and prints the code.
 * The Code helper rebuilds the expected code with two TRotor instances, so the form's output can
 * be checked against an independent encoding.
 */
using System.IO;

namespace PFXiConfig.Tests
{
    public class ScalePasscodeTests
    {
        public ScalePasscodeTests()
        {
            Db.Reset();
        }

        /// <summary>
        /// Opens the diagnostics tab for scale passcodes and loads the serial through its Enter
        /// handling; callers wait for the lists and errors this starts.
        /// </summary>
        static Form1 OpenPasscode(string serial)
        {
            Form1 form = App.OpenMainWindow();
            App.Click(form, "btnDiagnosticTools");
            App.Page(form, "tbDiagnostics");
            Parts.Get<TabControl>(form, "tbDiagnosticsMain").SelectedTab = Parts.Get<TabPage>(form, "tbScalePassCode");
            Parts.Get<TextBox>(form, "txtDiagnosticsScalePasswordSerialNo").Text = serial;
            Parts.Enter(form, "txtDiagnosticsScalePasswordSerialNo");
            return form;
        }

        /// <summary>
        /// The two random digits set the starting positions of the two rotors and also open the
        /// code. Each further character goes through rotor1 and then rotor2, and both rotors step
        /// afterwards, so the same digit encodes differently at each position.
        /// </summary>
        static string Code(string serialAndScale, string random)
        {
            var rotor1 = new TRotor();
            var rotor2 = new TRotor();
            rotor1.SetKey(TRotor.DEFAULT_ROTOR);
            rotor2.SetKey(TRotor.DEFAULT_ROTOR);
            // Subtracting '0' turns a digit character into a position from 0 to 9.
            rotor1.SetRotorPosition(random[0] - '0');
            rotor2.SetRotorPosition(random[1] - '0');
            string coded = random;
            foreach (char c in serialAndScale)
            {
                coded += rotor2.GetCypher(rotor1.GetCypher(c));
                rotor1.RotateCypher();
                rotor2.RotateCypher();
            }
            return coded;
        }

        [Fact]
        public void AnUnlockCodeIsGeneratedStoredAndPrinted()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenPasscode("100002"))
                {
                    var scale = Parts.Get<ComboBox>(form, "cmbDiagnosticsScalePasscodeScale");
                    Ui.PumpUntil(() => scale.Items.Count == 33);
                    // The scale number is shown as three digits, so 20 becomes "020".
                    Assert.Equal("000", Parts.Get<TextBox>(form, "txtDiagnosticsScalePasswordScaleNumber").Text);
                    scale.SelectedValue = 20;
                    Assert.Equal("020", Parts.Get<TextBox>(form, "txtDiagnosticsScalePasswordScaleNumber").Text);

                    // The first click has no purchase order, so it only sets an error on the PO
                    // box.
                    App.Click(form, "btnDiagnosticsScaleUnlock");
                    ErrorProvider errors = Parts.Get<ErrorProvider>(form, "errorProvider1");
                    TextBox po = Parts.Get<TextBox>(form, "txtDiagnosticsScalePasswordPO");
                    Ui.PumpUntil(() => errors.GetError(po) != "");
                    Assert.Equal("Requires PO", errors.GetError(po));
                    po.Text = "PO-9";
                    Assert.Equal("", errors.GetError(po));

                    string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
                    // The PDF folder is counted before printing so that any new file there proves
                    // the print went through.
                    int printed = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs).Length : 0;
                    Ui.AnswerNextDialog(Dialogs.Print, form);
                    App.Click(form, "btnDiagnosticsScaleUnlock");
                    TextBox code = Parts.Get<TextBox>(form, "txtDiagnosticsScalePasscodeCode");
                    // The Upgrades row is taken as the sign that generating has finished.
                    Ui.PumpUntil(() => Db.Scalar("SELECT count(*) FROM \"PFXi\".\"Upgrades\"").Equals(1L));
                    string random = Parts.Get<TextBox>(form, "txtDiagnosticsScalePasswordRandomNo").Text;
                    // The coded text is the serial followed by the three-digit scale number,
                    // encoded with the random digits shown on the form.
                    Assert.Equal(Code("100002020", random), code.Text);
                    Assert.Equal("Code generated successfully", Parts.Get<Label>(form, "lblDiagnosticsScalePasscodeMessage").Text);
                    Assert.Equal(code.Text, Db.Scalar("SELECT \"Passcode\" FROM \"PFXi\".\"Upgrades\" WHERE \"SerialNo\" = '100002' AND \"PO\" = 'PO-9' AND \"GeneratedBy\" = 'admin'"));
                    Assert.Equal(scale.Text, Db.Scalar("SELECT \"Scale\" FROM \"PFXi\".\"Upgrades\""));

                    // The printed page lands as a PDF from the CUPS-PDF printer
                    Ui.PumpUntil(() => Directory.Exists(pdfs) && Directory.GetFiles(pdfs).Length > printed, 30000);
                }
            });
        }

        [Fact]
        public void UnlockingAScaleSetsItsBitAndAnUnlockedScaleStaysAsItWas()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenPasscode("100002"))
                {
                    var scale = Parts.Get<ComboBox>(form, "cmbDiagnosticsScalePasscodeScale");
                    Ui.PumpUntil(() => scale.Items.Count == 33);
                    Parts.Get<TextBox>(form, "txtDiagnosticsScalePasswordPO").Text = "PO-1";

                    // Scale 33 is unlocked already (Scales0 = 480: scales 5 to 8; Scales1 = 2: scale 33)
                    scale.SelectedValue = 33;
                    // Cancelling the print dialog keeps this test from printing.
                    Ui.AnswerNextDialog(dialog => dialog.DialogResult = DialogResult.Cancel, form);
                    App.Click(form, "btnDiagnosticsScaleUnlock");
                    Label message = Parts.Get<Label>(form, "lblDiagnosticsScalePasscodeMessage");
                    Ui.PumpUntil(() => message.Text != "");
                    Assert.Equal("This scale is already unlocked - Generating a new code", message.Text);
                    // Scales0 keeps its 480, so an already unlocked scale changes nothing.
                    Assert.Equal(480L, Db.Scalar("SELECT \"Scales0\" FROM \"PFXi\".\"InstrumentConfig\" WHERE \"SerialNo\" = 100002"));

                    // Scale 20 comes after the type's unsupported scales 13 to 16 in the list
                    scale.SelectedValue = 20;
                    Parts.Get<TextBox>(form, "txtDiagnosticsScalePasswordPO").Text = "PO-2";
                    Ui.AnswerNextDialog(dialog => dialog.DialogResult = DialogResult.Cancel, form);
                    App.Click(form, "btnDiagnosticsScaleUnlock");
                    Ui.PumpUntil(() => message.Text == "Code generated successfully");
                    Ui.PumpUntil(() => Db.Scalar("SELECT count(*) FROM \"PFXi\".\"Upgrades\"").Equals(1L));
                    // Scale 20 is below 32, so its bit lands in Scales0 and Scales1 stays at 2.
                    Assert.Equal(480L | 1L << 20, Db.Scalar("SELECT \"Scales0\" FROM \"PFXi\".\"InstrumentConfig\" WHERE \"SerialNo\" = 100002"));
                    Assert.Equal(2L, Db.Scalar("SELECT \"Scales1\" FROM \"PFXi\".\"InstrumentConfig\" WHERE \"SerialNo\" = 100002"));
                }
            });
        }

        [Theory]
        [InlineData("12a", "txtDiagnosticsScalePasswordSerialNo", "Need a valid number")]
        [InlineData("999999", "txtDiagnosticsScalePasswordSerialNo", "Unable to find this instrument")]
        public void ANonNumericOrUnknownSerialShowsItsError(string serial, string box, string error)
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenPasscode(serial))
                {
                    ErrorProvider errors = Parts.Get<ErrorProvider>(form, "errorProvider1");
                    TextBox serialBox = Parts.Get<TextBox>(form, box);
                    Ui.PumpUntil(() => errors.GetError(serialBox) != "");
                    Assert.Equal(error, errors.GetError(serialBox));
                    Assert.False(Parts.KeyAccepted(form, "txtDiagnosticsScalePasswordSerialNo", 'x'));

                    // Generating needs a six-digit serial of an instrument that exists
                    serialBox.Text = "12345";
                    App.Click(form, "btnDiagnosticsScaleUnlock");
                    Assert.Equal("Serial number must be 6 numbers long", errors.GetError(serialBox));
                    serialBox.Text = "10000a";
                    App.Click(form, "btnDiagnosticsScaleUnlock");
                    Assert.Equal("Serial number must be 6 numbers long", errors.GetError(serialBox));
                    serialBox.Text = "999999";
                    App.Click(form, "btnDiagnosticsScaleUnlock");
                    Ui.PumpUntil(() => errors.GetError(serialBox) == "Instruments doesn't exist");
                }
            });
        }

        /// <summary>
        /// Fixed cases for Code: each result is the two random digits followed by nine coded
        /// characters, eleven in all.
        /// </summary>
        [Theory]
        [InlineData("100002020", "00", "00149252402")]
        [InlineData("100002020", "37", "37704929059")]
        [InlineData("123456789", "95", "95606058614")]
        public void TheRotorsEncodeSerialAndScaleForAKey(string serialAndScale, string random, string expected)
        {
            Assert.Equal(expected, Code(serialAndScale, random));
        }
    }
}
