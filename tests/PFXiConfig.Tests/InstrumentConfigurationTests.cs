/*
 * Exercises the instrument configuration wizard against a freshly reset database, driving Form1
 * through its base, filter wheel, scales and program pages. The helpers open the main window, load
 * a serial through the serial box and its Enter handling, and move page by page, waiting at each
 * step until the lists the page fills in the background are complete. The tests then check the
 * database rows written on save, the error texts the form sets on bad input and the key filters on
 * the text boxes. The last few tests run pure conversion methods on a Form1 created without its
 * constructor.
 */
using System.Runtime.Serialization;

namespace PFXiConfig.Tests
{
    public class InstrumentConfigurationTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so Db.Reset runs before each
        /// one; rows changed with UPDATE in one test never reach another.
        /// </summary>
        public InstrumentConfigurationTests()
        {
            Db.Reset();
        }

        /// <summary>
        /// The type list is filled after the page opens, so the helper waits for all 8 entries;
        /// later steps pick a type by its exact text and would find nothing in a half-filled list.
        /// </summary>
        static Form1 OpenInstrumentPage()
        {
            Form1 form = App.OpenMainWindow();
            App.Click(form, "btnInstruments");
            App.Page(form, "tbInstBase");
            Ui.PumpUntil(() => Parts.Get<ComboBox>(form, "cmbInstrumentType").Items.Count == 8);
            return form;
        }

        /// <summary>
        /// Typing the serial and then sending Enter starts the load. MAC and work order being
        /// non-empty is taken as the sign that the record has arrived, and the extra 300 ms pump
        /// lets the remaining fields settle before anything is asserted.
        /// </summary>
        static void LoadInstrument(Form1 form, string serial)
        {
            Parts.Get<TextBox>(form, "txtSerialNumber").Text = serial;
            Parts.Enter(form, "txtSerialNumber");
            Ui.PumpUntil(() => Parts.Get<TextBox>(form, "txtMAC").Text != "" && Parts.Get<TextBox>(form, "txtWorkOrder").Text != "");
            Ui.Pump(300);
        }

        /// <summary>
        /// Each page fills its lists in the background, so the helper waits on every one before
        /// moving on. The wheel list counts as filled only above one item because it holds a blank
        /// entry ahead of the wheels (see the new-instrument test), and the scales list must reach
        /// all 40 scales.
        /// </summary>
        static CheckedListBox GoToScales(Form1 form)
        {
            App.Click(form, "btnBaseNext");
            App.Page(form, "tbFilterWheel");
            Ui.PumpUntil(() => Parts.Get<ComboBox>(form, "cmbFilterWheel").Items.Count > 1);
            App.Click(form, "btnFilterWheelNext");
            App.Page(form, "tbScales");
            CheckedListBox scales = Parts.Get<CheckedListBox>(form, "chlbScales");
            Ui.PumpUntil(() => scales.Items.Count == 40);
            return scales;
        }

        [Fact]
        public void ASerialLoadsTheInstrumentOnTheBaseAndProgramPages()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenInstrumentPage())
                {
                    LoadInstrument(form, "100001");
                    Assert.Equal("02:50:46:00:10:01", Parts.Get<TextBox>(form, "txtMAC").Text);
                    // The configuration's stock code with heater and version parts
                    Assert.Equal("137181.0.00", Parts.Get<TextBox>(form, "txtStockCode").Text);
                    Assert.Equal("PFXi-880/L", Parts.Get<ComboBox>(form, "cmbInstrumentType").Text);
                    Assert.True(Parts.Get<CheckBox>(form, "cbxHeaterFitted").Checked);
                    Assert.False(Parts.Get<CheckBox>(form, "cbxDemoModel").Checked);
                    Assert.Equal("WO-1001", Parts.Get<TextBox>(form, "txtWorkOrder").Text);
                    Assert.Equal("25", Parts.Get<TextBox>(form, "txtProgram_HeaterTargetTemp").Text);
                    Assert.Equal("00:00", Parts.Get<TextBox>(form, "txtProgram_AvgInterval").Text);

                    // Leaving the box after Enter keeps what was changed since
                    Parts.Get<CheckBox>(form, "cbxDemoModel").Checked = true;
                    // Unlike the error-case test, Modified is not set before this call, and the
                    // demo tick made after loading must survive the handler, as must the stock
                    // code.
                    Parts.Call(form, "txtSerialNumber_Leave", Parts.Get<TextBox>(form, "txtSerialNumber"), EventArgs.Empty);
                    Ui.Pump(500);
                    Assert.True(Parts.Get<CheckBox>(form, "cbxDemoModel").Checked);
                    Assert.Equal("137181.0.00", Parts.Get<TextBox>(form, "txtStockCode").Text);

                    // Choosing a type updates the stock code
                    var type = Parts.Get<ComboBox>(form, "cmbInstrumentType");
                    type.SelectedIndex = type.FindStringExact("PFXi-995");
                    // A wait rather than an assert, because the stock code changes through the
                    // combo's selection handling and not at once.
                    Ui.PumpUntil(() => Parts.Get<TextBox>(form, "txtStockCode").Text == "137184");

                    // A stored code that already has its parts is shown as it is
                    Db.Execute("UPDATE \"PFXi\".\"InstrumentConfig\" SET \"StockCode\" = '137191.0.00' WHERE \"SerialNo\" = 100002");
                    // The same window loads a second serial; waiting for WO-1002 tells the new
                    // record apart from the WO-1001 still on screen.
                    Parts.Get<TextBox>(form, "txtSerialNumber").Text = "100002";
                    Parts.Enter(form, "txtSerialNumber");
                    Ui.PumpUntil(() => Parts.Get<TextBox>(form, "txtWorkOrder").Text == "WO-1002");
                    Assert.Equal("137191.0.00", Parts.Get<TextBox>(form, "txtStockCode").Text);

                    // The instrument's own wheel is chosen by its whole number, not by a longer one
                    Db.Execute("UPDATE \"PFXi\".\"InstrumentConfig\" SET \"FilterWheel\" = 1 WHERE \"SerialNo\" = 100001");
                    Parts.Get<TextBox>(form, "txtSerialNumber").Text = "100001";
                    Parts.Enter(form, "txtSerialNumber");
                    Ui.PumpUntil(() => Parts.Get<TextBox>(form, "txtWorkOrder").Text == "WO-1001");
                    // The wheel list is only filled once the filter wheel page is reached, so the
                    // selection is checked there.
                    App.Click(form, "btnBaseNext");
                    App.Page(form, "tbFilterWheel");
                    var wheels = Parts.Get<ComboBox>(form, "cmbFilterWheel");
                    Ui.PumpUntil(() => wheels.Items.Count > 1);
                    Assert.Equal("1", wheels.Text);
                }
            });
        }

        /// <summary>
        /// Setting Modified marks the text as edited before Leave is raised. GetError returns an
        /// empty string when no error is set, hence the wait for a non-empty one. The key filter is
        /// checked afterwards: letters are refused and digits accepted whatever the error state.
        /// </summary>
        [Theory]
        [InlineData("", "Requires serial number")]
        [InlineData("12a", "Need a valid number")]
        [InlineData("999999", "Unable to find this instrument")]
        public void ABlankNonNumericOrUnknownSerialShowsItsError(string serial, string error)
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenInstrumentPage())
                {
                    TextBox box = Parts.Get<TextBox>(form, "txtSerialNumber");
                    box.Text = serial;
                    box.Modified = true;
                    Parts.Call(form, "txtSerialNumber_Leave", box, EventArgs.Empty);
                    ErrorProvider errors = Parts.Get<ErrorProvider>(form, "errorProvider1");
                    Ui.PumpUntil(() => errors.GetError(box) != "");
                    Assert.Equal(error, errors.GetError(box));
                    Assert.False(Parts.KeyAccepted(form, "txtSerialNumber", 'a'));
                    Assert.True(Parts.KeyAccepted(form, "txtSerialNumber", '7'));
                }
            });
        }

        [Fact]
        public void ANewInstrumentWalksThroughAllPagesAndIsSaved()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenInstrumentPage())
                {
                    var type = Parts.Get<ComboBox>(form, "cmbInstrumentType");
                    // The type is chosen before New, and the test later waits for the combo to
                    // show that same type again once the new record has loaded.
                    type.SelectedIndex = type.FindStringExact("PFXi-195/1");
                    App.Click(form, "btnNewInstrument");
                    // In the reset data the new record gets serial 100004, and the MAC is
                    // generated with it, so both are waited on together.
                    Ui.PumpUntil(() => Parts.Get<TextBox>(form, "txtSerialNumber").Text == "100004" && Parts.Get<TextBox>(form, "txtMAC").Text != "");
                    Assert.Equal("02:50:46:00:10:04", Parts.Get<TextBox>(form, "txtMAC").Text);
                    // The MAC is stored as the integer 4100 = 0x001004; taking its low three bytes
                    // in hex, as MAC802DOT3 does, gives 00:10:04, the tail of the displayed MAC.
                    Assert.Equal(4100, Db.Scalar("SELECT \"MACaddress\" FROM \"PFXi\".\"InstrumentConfig\" WHERE \"SerialNo\" = 100004"));
                    Ui.PumpUntil(() => type.Text == "PFXi-195/1");
                    Assert.Equal("137191.0.00", Parts.Get<TextBox>(form, "txtStockCode").Text);
                    // Heater ticked here shows up later as HeaterFitted true and as the H suffix
                    // and "Heated" in the Identity row.
                    Parts.Get<CheckBox>(form, "cbxHeaterFitted").Checked = true;

                    // Filter wheel page: free unarchived wheels of types 1 and 2
                    App.Click(form, "btnBaseNext");
                    App.Page(form, "tbFilterWheel");
                    var wheels = Parts.Get<ComboBox>(form, "cmbFilterWheel");
                    Ui.PumpUntil(() => wheels.Items.Count > 1);
                    // Sorted before comparing because only the set of wheels is asserted, not its
                    // order.
                    Assert.Equal(new[] { "", "4", "5", "6", "9" }, wheels.Items.Cast<string>().OrderBy(w => w));
                    wheels.SelectedIndex = wheels.FindStringExact("5");
                    var grid = Parts.Get<DataGridView>(form, "dgvFilterWheel");
                    // Choosing wheel 5 fills the grid with that wheel's 9 rows.
                    Ui.PumpUntil(() => grid.Rows.Count == 9);

                    // Scales page: the type's defaults, grey scales stay grey
                    App.Click(form, "btnFilterWheelNext");
                    App.Page(form, "tbScales");
                    CheckedListBox scales = Parts.Get<CheckedListBox>(form, "chlbScales");
                    Ui.PumpUntil(() => scales.Items.Count == 40);
                    // CheckedIndices also contains Indeterminate items, so only those in the
                    // Checked state are kept: the type's defaults are 5, 6, 7, 8 and 33.
                    Assert.Equal(new[] { 5, 6, 7, 8, 33 }, scales.CheckedIndices.Cast<int>().Where(i => scales.GetItemCheckState(i) == CheckState.Checked));
                    Assert.Equal(CheckState.Indeterminate, scales.GetItemCheckState(13));
                    // Scale 13 is grey for this type; ticking it leaves it Indeterminate, so it is
                    // never counted as chosen.
                    scales.SetItemChecked(13, true);
                    Assert.Equal(CheckState.Indeterminate, scales.GetItemCheckState(13));
                    // Ticking 0 and 35 on top of the five defaults makes seven chosen scales,
                    // while the grey 13 stays out.
                    scales.SetItemChecked(0, true);
                    scales.SetItemChecked(35, true);

                    // Program page lists the ticked scales
                    App.Click(form, "btnScaleNext");
                    App.Page(form, "tbProgram");
                    // Seven = defaults 5, 6, 7, 8 and 33 plus the ticked 0 and 35.
                    Assert.Equal(7, Parts.Get<ListBox>(form, "lbProgram_Scales").Items.Count);
                    Assert.Equal("5", Parts.Get<TextBox>(form, "txtProgrom_FilterWheel").Text);
                    Parts.Get<TextBox>(form, "txtProgram_HeaterTargetTemp").Text = "30";
                    Parts.Get<TextBox>(form, "txtProgram_NoMeasuresToAvg").Text = "3";
                    // The interval is typed as minutes:seconds; 01:30 is stored as 1 × 60 + 30 =
                    // 90 below.
                    Parts.Get<TextBox>(form, "txtProgram_AvgInterval").Text = "01:30";
                    App.Click(form, "btnProgramSave");
                    Label result = Parts.Get<Label>(form, "lblProgramResult");
                    Ui.PumpUntil(() => result.Text != "");
                    Assert.Equal("Saved", result.Text);

                    Assert.Equal(5, Db.Scalar("SELECT \"FilterWheel\" FROM \"PFXi\".\"InstrumentConfig\" WHERE \"SerialNo\" = 100004"));
                    // Scales0 holds scales 0 to 31 as bits: 0, 5, 6, 7 and 8 give 1 + 32 + 64 +
                    // 128 + 256 = 481.
                    Assert.Equal((long)(1 | 1 << 5 | 1 << 6 | 1 << 7 | 1 << 8), Db.Scalar("SELECT \"Scales0\" FROM \"PFXi\".\"InstrumentConfig\" WHERE \"SerialNo\" = 100004"));
                    // Scales1 holds scales 32 to 39 at bit (scale − 32): 33 gives 1 << 1 and 35
                    // gives 1 << 3, so 2 + 8 = 10.
                    Assert.Equal((long)(1 << 1 | 1 << 3), Db.Scalar("SELECT \"Scales1\" FROM \"PFXi\".\"InstrumentConfig\" WHERE \"SerialNo\" = 100004"));
                    Assert.Equal(90, Db.Scalar("SELECT \"AveragingPeriod\" FROM \"PFXi\".\"InstrumentConfig\" WHERE \"SerialNo\" = 100004"));
                    Assert.Equal(true, Db.Scalar("SELECT \"HeaterFitted\" FROM \"PFXi\".\"InstrumentConfig\" WHERE \"SerialNo\" = 100004"));
                    // The Identity table keys SerialNo as text, hence the quoted '100004', unlike
                    // the integer key in the PFXi table; the H suffix follows from the ticked
                    // heater.
                    Assert.Equal("137191.0.00H", Db.Scalar("SELECT \"StockCode\" FROM \"Identity\".\"Instruments\" WHERE \"SerialNo\" = '100004'"));
                    Assert.Equal("PFXi-195/1 Heated", Db.Scalar("SELECT \"Instrument\" FROM \"Identity\".\"Instruments\" WHERE \"SerialNo\" = '100004'"));

                    App.Click(form, "btnProgramBack");
                    App.Page(form, "tbScales");

                    // Loading it again shows the stored interval as it was typed
                    App.Click(form, "btnScalesBack");
                    App.Click(form, "btnFilterWheelBack");
                    App.Page(form, "tbInstBase");
                    // The interval box is cleared first so the wait below can only end with the
                    // value reloaded from the stored 90, not with the text left over from typing.
                    Parts.Get<TextBox>(form, "txtProgram_AvgInterval").Text = "";
                    Parts.Get<TextBox>(form, "txtSerialNumber").Text = "100004";
                    Parts.Enter(form, "txtSerialNumber");
                    Ui.PumpUntil(() => Parts.Get<TextBox>(form, "txtProgram_AvgInterval").Text != "");
                    Assert.Equal("01:30", Parts.Get<TextBox>(form, "txtProgram_AvgInterval").Text);
                }
            });
        }

        [Fact]
        public void ScaleButtonsShowDefaultsDemoAndCurrentScales()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenInstrumentPage())
                {
                    LoadInstrument(form, "100003");
                    // Instrument 100003 loads with the 195 demo scale set, as the label confirms.
                    CheckedListBox scales = GoToScales(form);
                    Assert.Equal("PFXi-195 Demo scales", Parts.Get<Label>(form, "lblScales").Text);
                    // The demo list marks every scale that any 195 type offers
                    Assert.Equal(CheckState.Checked, scales.GetItemCheckState(0));
                    Assert.Equal(CheckState.Indeterminate, scales.GetItemCheckState(13));

                    // Clear removes every Checked tick but leaves grey scales grey.
                    App.Click(form, "btnClearColourScales");
                    Assert.DoesNotContain(scales.CheckedIndices.Cast<int>(), i => scales.GetItemCheckState(i) == CheckState.Checked);
                    Assert.Equal(CheckState.Indeterminate, scales.GetItemCheckState(13));

                    // The current scales appear in a second list, lbColourScales; the wait needs
                    // both that list filled and the main list ticked again.
                    App.Click(form, "btnCurrentColourScales");
                    CheckedListBox current = Parts.Get<CheckedListBox>(form, "lbColourScales");
                    Ui.PumpUntil(() => current.Items.Count == 40 && scales.CheckedItems.Count > 0);
                    Assert.Equal(new[] { "Lovibond Red", "Lovibond Yellow", "Klett", "ADMI" }, current.CheckedItems.Cast<string>());

                    // Default puts the ticks back, and scale 0 being Checked again is the sign
                    // that it has finished.
                    App.Click(form, "btnDefaultColourScales");
                    Ui.PumpUntil(() => scales.GetItemCheckState(0) == CheckState.Checked);
                    // Back to the base page so the instrument type can be changed for the last
                    // case.
                    App.Click(form, "btnScalesBack");
                    App.Page(form, "tbFilterWheel");
                    App.Click(form, "btnFilterWheelBack");
                    App.Page(form, "tbInstBase");

                    // A demo of a type whose stock code is shorter than a 195 code gets the other list
                    Db.Execute("UPDATE \"PFXi\".\"InstrumentTypes\" SET \"StockCode\" = '1371' WHERE \"Description\" = 'PFXi-995'");
                    var type = Parts.Get<ComboBox>(form, "cmbInstrumentType");
                    type.SelectedIndex = type.FindStringExact("PFXi-995");
                    // The label updates after the page is filled, so it is waited for rather than
                    // asserted.
                    GoToScales(form);
                    Ui.PumpUntil(() => Parts.Get<Label>(form, "lblScales").Text == "PFXi-880/959/995 Demo scales");
                }
            });
        }

        /// <summary>
        /// Each case breaks one program-page field on instrument 100002. The count to average is
        /// set to 7 while the stored value is 1, so a save that wrote anything would show in
        /// AveragingNum.
        /// </summary>
        [Theory]
        [InlineData("txtProgram_HeaterTargetTemp", "", "Required")]
        [InlineData("txtProgram_UserPathLength", ".", "Not a number")]
        [InlineData("txtProgram_AvgInterval", "1:30", "Not in the right formant")]
        [InlineData("txtProgram_AvgInterval", "00:75", "Invalid Averaging period(value)")]
        [InlineData("txtProgram_AvgInterval", "0a:10", "Not in the right formant")]
        public void AMissingFieldOrBadIntervalShowsItsErrorAndSavesNothing(string box, string text, string error)
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenInstrumentPage())
                {
                    LoadInstrument(form, "100002");
                    GoToScales(form);
                    App.Click(form, "btnScaleNext");
                    App.Page(form, "tbProgram");
                    // For the interval, "1:30" and "0a:10" fail the form check (two digits on each
                    // side, digits only), while "00:75" has the right form and is refused on its
                    // value.
                    Parts.Get<TextBox>(form, box).Text = text;
                    Parts.Get<TextBox>(form, "txtProgram_NoMeasuresToAvg").Text = "7";
                    App.Click(form, "btnProgramSave");
                    Label result = Parts.Get<Label>(form, "lblProgramResult");
                    Ui.PumpUntil(() => result.Text != "");
                    Assert.Equal("Save failed", result.Text);
                    Assert.Equal(error, Parts.Get<ErrorProvider>(form, "errorProvider1").GetError(Parts.Get<TextBox>(form, box)));
                    // Still 1, so the failed save wrote nothing.
                    Assert.Equal(1, Db.Scalar("SELECT \"AveragingNum\" FROM \"PFXi\".\"InstrumentConfig\" WHERE \"SerialNo\" = 100002"));
                }
            });
        }

        /// <summary>
        /// GetUninitializedObject makes a Form1 without running its constructor, so there are no
        /// controls, database or device; it suits only methods that use none of the instance's
        /// state.
        /// </summary>
        static object Bare() => FormatterServices.GetUninitializedObject(typeof(Form1));

        [Fact]
        public void TheMacDevicePartIsTheLowThreeBytesInHex()
        {
            // From 0x7F123456 only the low three bytes 12, 34 and 56 are kept, joined as hex with
            // colons; the string overload turns that text back into 0x123456.
            Assert.Equal("12:34:56", Parts.Call(Bare(), "MAC802DOT3", 0x7F123456UL));
            Assert.Equal(0x123456, Parts.Call(Bare(), "MAC802DOT3", "12:34:56"));
        }

        [Fact]
        public void ScaleBitsRoundTripBetweenTheTwoWords()
        {
            // 5 is binary 101, so scales 0 and 2; the second word 1 sets bit 0 of scales 32 to 39,
            // so scale 32; 40 is the array length, one char per scale.
            var bits = (char[])Parts.Call(Bare(), "LoadScaleArray", 5u, 1u, 40);
            Assert.Equal(40, bits.Length);
            Assert.Equal(new[] { 0, 2, 32 }, Enumerable.Range(0, 40).Where(i => bits[i] == '1'));

            // Turning the same '1'/'0' string back into two words gives (5, 1) again, so loading
            // and saving agree on the bit order.
            var words = ((uint command0, uint command1))Parts.Call(Bare(), "PrepareScaleSave", new string(bits));
            Assert.Equal((5u, 1u), words);
        }

        [Fact]
        public void ProgramPageBoxesTakeOnlyTheirCharacters()
        {
            Ui.Run(() =>
            {
                using (Form1 form = OpenInstrumentPage())
                {
                    Assert.True(Parts.KeyAccepted(form, "txtProgram_HeaterTargetTemp", '4'));
                    Assert.False(Parts.KeyAccepted(form, "txtProgram_HeaterTargetTemp", '.'));
                    Assert.False(Parts.KeyAccepted(form, "txtProgram_NoMeasuresToAvg", 'x'));
                    Assert.True(Parts.KeyAccepted(form, "txtProgram_AvgInterval", ':'));
                    Assert.False(Parts.KeyAccepted(form, "txtProgram_AvgInterval", '.'));
                    Parts.Get<TextBox>(form, "txtProgram_UserPathLength").Text = "10";
                    // One decimal point is accepted while the text has none, a second is refused,
                    // and backspace is accepted either way.
                    Assert.True(Parts.KeyAccepted(form, "txtProgram_UserPathLength", '.'));
                    Parts.Get<TextBox>(form, "txtProgram_UserPathLength").Text = "10.5";
                    Assert.False(Parts.KeyAccepted(form, "txtProgram_UserPathLength", '.'));
                    Assert.True(Parts.KeyAccepted(form, "txtProgram_UserPathLength", '\b'));
                }
            });
        }
    }
}
