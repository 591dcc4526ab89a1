/*
 * Checks how Form1 talks to the connected instrument: that it finds the device on opening, polls
 * its status on a timer, and sends the configuration built in the wizard when asked to program it.
 * The remaining tests need no window; they check the sizes and offsets of the marshalled packet
 * and EEPROM structs, the checksum, and that a packet split into 64-byte reports comes back whole
 * after being rejoined and unmarshalled.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace PFXiConfig.Tests
{
    public class InstrumentConnectionTests
    {
        /// <summary>
        /// Run before every test, as xUnit makes a new instance each time, so instrument 100002
        /// starts from its seeded configuration.
        /// </summary>
        public InstrumentConnectionTests()
        {
            Db.Reset();
        }

        [Fact]
        public void TheInstrumentIsFoundAndItsStatusPolled()
        {
            Ui.Run(() =>
            {
                using (Form1 form = App.OpenMainWindow())
                {
                    Label connected = Parts.Get<Label>(form, "lblInstConnected");
                    Assert.Equal("Connected", connected.Text);
                    Assert.Equal(Color.Green, connected.ForeColor);
                    // Status and lamp labels are filled from the first poll, so they are waited
                    // for.
                    Ui.PumpUntil(() => Parts.Get<Label>(form, "lblStatus").Text == "Idle...." && Parts.Get<Label>(form, "lblLamp").Text == "Off");

                    // The status is polled once a period (1 s), not without pause
                    Label status = Parts.Get<Label>(form, "lblStatus");
                    int polls = 0;
                    // The handler counts each non-empty write and blanks the label, so a poll that
                    // repeats the same status text still raises TextChanged. The blanking write
                    // raises it again with "", which is not counted.
                    status.TextChanged += (s, e) => { if (status.Text != "") { polls++; status.Text = ""; } };
                    status.Text = "";
                    Ui.Pump(2500);
                    // A 2500 ms pump at one poll per second gives about two changes; polling
                    // without a pause would give far more than 4.
                    Assert.InRange(polls, 1, 4);
                }
            });
        }

        [Fact]
        public void ProgramInstrumentSendsTheConfigurationAndTheInstrumentKeepsIt()
        {
            Ui.Run(() =>
            {
                using (Form1 form = App.OpenMainWindow())
                {
                    App.Click(form, "btnInstruments");
                    App.Page(form, "tbInstBase");
                    Parts.Get<TextBox>(form, "txtSerialNumber").Text = "100002";
                    Parts.Enter(form, "txtSerialNumber");
                    // MAC and type together show that record 100002 has loaded before moving on.
                    Ui.PumpUntil(() => Parts.Get<TextBox>(form, "txtMAC").Text != "" && Parts.Get<ComboBox>(form, "cmbInstrumentType").Text == "PFXi-195/1");
                    App.Click(form, "btnBaseNext");
                    App.Page(form, "tbFilterWheel");
                    Ui.PumpUntil(() => Parts.Get<DataGridView>(form, "dgvFilterWheel").Rows.Count == 9);
                    App.Click(form, "btnFilterWheelNext");
                    App.Page(form, "tbScales");
                    Ui.PumpUntil(() => Parts.Get<CheckedListBox>(form, "chlbScales").Items.Count == 40);
                    App.Click(form, "btnScaleNext");
                    App.Page(form, "tbProgram");

                    App.Click(form, "btnProgramInstrument");
                    // Save is disabled as soon as programming starts and is enabled again only
                    // once the result label is set, so the wait needs both.
                    Assert.False(Parts.Get<Button>(form, "btnProgramSave").Enabled);
                    Label result = Parts.Get<Label>(form, "lblProgramResult");
                    Ui.PumpUntil(() => result.Text != "" && Parts.Get<Button>(form, "btnProgramSave").Enabled);
                    Assert.Equal("Instrument programmed", result.Text);

                    // The instrument now reports the serial and type it was given
                    App.Click(form, "btnProgramMainMenu");
                    App.Click(form, "btnDiagnosticTools");
                    var tabs = Parts.Get<TabControl>(form, "tbDiagnosticsMain");
                    // The measurement data button is on the reference tab, so that tab is selected
                    // first.
                    tabs.SelectedTab = Parts.Get<TabPage>(form, "tbReference");
                    App.Click(form, "btnDiagnosticsGetMeasurementData");
                    TextBox data = Parts.Get<TextBox>(form, "txtDiagnosticsMeasurementData");
                    // The data read back from the device must carry the serial just sent.
                    Ui.PumpUntil(() => data.Text.Contains("Serial Number : 100002"));
                    Assert.Contains("Instrument Type : PFXi type 12", data.Text);
                }
            });
        }

        static object Bare() => FormatterServices.GetUninitializedObject(typeof(Form1));

        [Fact]
        public void PacketsFillSixteenReportsOfSixtyFourBytes()
        {
            // 16 × 64 = 1024 bytes, so each packet is sent as exactly sixteen 64-byte reports with
            // no partial one.
            Assert.Equal(16 * 64, Marshal.SizeOf(typeof(Form1.PFX_USB_SETTINGS_PACKET)));
            Assert.Equal(16 * 64, Marshal.SizeOf(typeof(Form1.PFX_RESPONSE_PACKET)));
            Assert.Equal(130, Marshal.SizeOf(typeof(Form1.FACTORY_EEPROM)));
            Assert.Equal(199, Marshal.SizeOf(typeof(Form1.CUSER_EEPROM)));
            // At offset 126 in a 130-byte struct, four bytes remain from the checksum field to the
            // end.
            Assert.Equal(126, (int)Marshal.OffsetOf(typeof(Form1.FACTORY_EEPROM), "uiCheckSum"));
        }

        [Fact]
        public void TheChecksumIsTheComplementOfTheByteSum()
        {
            // 1 + 2 + 3 = 6, and the bitwise complement of 6 is 0xFFFFFFF9; with no bytes the sum
            // is 0 and the complement is all ones. The second argument is the count of bytes to
            // sum.
            Assert.Equal(0xFFFFFFF9u, Parts.Call(Bare(), "CalcChecksum", new byte[] { 1, 2, 3 }, 3u));
            Assert.Equal(0xFFFFFFFFu, Parts.Call(Bare(), "CalcChecksum", new byte[0], 0u));
        }

        [Fact]
        public void AResponseSplitIntoReportsIsRejoinedWhole()
        {
            object form = Bare();
            var sent = new Form1.PFX_RESPONSE_PACKET { wCommand = 23, wDataSize = 224, wNoPkts = 1, ucaBuffer = new byte[1016] };
            // i × 7 wrapping at 256 makes neighbouring bytes differ, so a report rejoined in the
            // wrong place or order would break the final equality.
            for (int i = 0; i < sent.ucaBuffer.Length; i++) sent.ucaBuffer[i] = (byte)(i * 7);
            byte[] packet = (byte[])Parts.Call(form, "StructureToByteArray", sent);

            // Starting from an empty array, CombineByteArray appends each report in turn, so after
            // sixteen rounds joined is the full 1024 bytes.
            byte[] joined = new byte[0];
            for (int n = 0; n < 16; n++)
            {
                byte[] report = new byte[64];
                Array.Copy(packet, n * 64, report, 0, 64);
                joined = Form1.CombineByteArray(joined, report);
            }
            var received = (Form1.PFX_RESPONSE_PACKET)Parts.Call(form, "ByteArrayToStructure", joined, new Form1.PFX_RESPONSE_PACKET());
            Assert.Equal(23, received.wCommand);
            Assert.Equal(224, received.wDataSize);
            Assert.Equal(sent.ucaBuffer, received.ucaBuffer);
        }
    }
}
