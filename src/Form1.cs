/*
 * Drives the instrument-configuration form. It fills WinForms controls from an InstrumentConfig
 * and the Portal database, checks edited values and writes them back to the InstrumentConfigs and
 * Instruments tables, and talks to the instrument over USB HID. Colour-scale choices are held as
 * two 32-bit masks, Scales0 and Scales1. LoadScaleArray expands these into one '1'/'0' entry per
 * scale, and PrepareScaleSave packs that form back into the two masks. The form-level
 * _InstrumentConfig is shared state: the fill methods read it, and SaveInstrumentConfigAsync
 * overwrites it from the Program tab before saving. HID detection runs FindDeviceNumber,
 * FindKnownHIDDevices and OpenHIDDevice in that order, and then GetStatusAsync and SetTimeDate
 * send packets to the interface that CheckHID selected.
 */
using System.Globalization;
using System.Runtime.InteropServices;
using PFXiConfig.Data;
using PFXiConfig.Models;
using Microsoft.EntityFrameworkCore;
using System;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns false without saving if any Program-tab field fails its check, or if either
        /// SaveChangesAsync reports no rows written. Otherwise it copies the controls into
        /// _InstrumentConfig, updates that row, then updates or inserts the Instrument row with the
        /// same serial number, and returns true. Each field's error is cleared before its check, so
        /// a field the user has corrected loses its old message on the next save.
        /// </summary>
        async Task<bool> SaveInstrumentConfigAsync()
        { 
            // blError collects failures, so all three numeric fields are checked and marked in one
            // pass before the method returns.
            bool blError = false;
            errorProvider1.SetError(txtProgram_HeaterTargetTemp, "");
            // Only whether the text parses matters here; the value is parsed again once all checks
            // have passed.
            if (!int.TryParse(txtProgram_HeaterTargetTemp.Text, out _))
            {
                // Blank or whitespace-only text reports "Required". Any other text that does not
                // parse, such as "12.5" in this integer field, reports "Not a number".
                errorProvider1.SetError(txtProgram_HeaterTargetTemp, txtProgram_HeaterTargetTemp.Text.Trim() == "" ? "Required" : "Not a number");
                blError = true;
            }
            errorProvider1.SetError(txtProgram_UserPathLength, "");
            // Unlike the two integer fields, the user path length may hold a fractional value.
            if (!double.TryParse(txtProgram_UserPathLength.Text, out _))
            {
                errorProvider1.SetError(txtProgram_UserPathLength, txtProgram_UserPathLength.Text.Trim() == "" ? "Required" : "Not a number");
                blError = true;
            }
            errorProvider1.SetError(txtProgram_NoMeasuresToAvg, "");
            if (!int.TryParse(txtProgram_NoMeasuresToAvg.Text, out _))
            {
                errorProvider1.SetError(txtProgram_NoMeasuresToAvg, txtProgram_NoMeasuresToAvg.Text.Trim() == "" ? "Required" : "Not a number");
                blError = true;
            }
            errorProvider1.SetError(txtProgram_AvgInterval, "");
            // A text under 5 characters returns at once. The field errors above are still
            // shown, but nothing after this point is checked.
            if (txtProgram_AvgInterval.Text.Trim().Length < 5)
            {
                errorProvider1.SetError(txtProgram_AvgInterval, "Not in the right formant");
                return false;
            }

            // The interval is read by position as hh:mm: characters 0–1 are hours and 3–4 are
            // minutes, and the character between them is not checked. The length test above
            // ensures both Substring calls stay inside the text. For example, "01:30" gives "01"
            // and "30", which is later stored as 1*60+30 = 90.
            string strHour1 = txtProgram_AvgInterval.Text.Substring(0, 2);
            string strMin1 = txtProgram_AvgInterval.Text.Substring(3, 2);
            int iMin;
            int iHour;
            
            // -1 remains if parsing fails. The range test below still runs, but blError has
            // already been set, so the save stops.
            iMin = -1;
            iHour = -1;
            
            errorProvider1.SetError(txtProgram_AvgInterval, "");
            try
            {// Parse hh:mm into hours and minutes
                iHour = int.Parse(strHour1);
                iMin = int.Parse(strMin1);
                
            }
            catch
            {
                // A part that is not a number, such as "ab:30", ends up here.
                errorProvider1.SetError(txtProgram_AvgInterval, "Not in the right formant");
                blError = true;
            }
            // Hours may go up to and including 60; minutes up to 59.
            if ((iHour > 60) || (iMin > 59))
            {
                errorProvider1.SetError(txtProgram_AvgInterval, "Invalid Averaging period(value)");
                blError = true;
            }
            // This is the single exit for all errors gathered so far, so every failing field
            // already shows its message.
            if (blError)
            {
                return false;
            }

            _InstrumentConfig.Language = 0; // Only English so far
            _InstrumentConfig.DateFormat = 0; // Only British so far
            _InstrumentConfig.DecimalSep = 0; // Only dot so far

            // Combo indexes are stored directly as the numeric config values. FillInstConfigForm
            // and LoadProgramForm set SelectedIndex back from them, so the order of items in each
            // combo defines the stored codes.
            _InstrumentConfig.Illuminant = cmbProgram_Illuminant.SelectedIndex;
            _InstrumentConfig.Observer = cmbProgram_Observer.SelectedIndex;
            // These three were checked above to parse; double.Parse follows the current culture's
            // decimal separator.
            _InstrumentConfig.TargetTemp = int.Parse(txtProgram_HeaterTargetTemp.Text);
            _InstrumentConfig.CellPathIndex = cmbProgram_CellPathLength.SelectedIndex;
            _InstrumentConfig.UserPathLen= double.Parse(txtProgram_UserPathLength.Text);
            _InstrumentConfig.UnitsMetric = chbProgram_PathLengthUnitsMetric.Checked;
            _InstrumentConfig.UserId =cmbProgram_UserIDEntry.SelectedIndex;
            _InstrumentConfig.SampleId = cmbProgram_UserSampliIDEntry.SelectedIndex;
            _InstrumentConfig.AveragingEnabled = chbProgram_Averageing.Checked;
            _InstrumentConfig.AveragingNum= int.Parse(txtProgram_NoMeasuresToAvg.Text);
            _InstrumentConfig.AveragingMethod = cmbProgram_AveragringMethod.SelectedIndex;
            _InstrumentConfig.LoggingEnabled = chbProgram_MeasurementLogging.Checked;
            _InstrumentConfig.LoggingTarget = cmbProgram_LogTo.SelectedIndex;
            // Stored as one count: hours times 60 plus minutes, the same factor used to split it
            // again when the form is filled.
            _InstrumentConfig.AveragingPeriod = (iHour*60)+ iMin;
            // A new context is created for this save. Update attaches _InstrumentConfig and marks
            // it modified, so its columns are written by primary key.
            Portal_dbContext _PortalDBContext = new Portal_dbContext();
            _PortalDBContext.InstrumentConfigs.Update(_InstrumentConfig);
            int result = await _PortalDBContext.SaveChangesAsync();
            // SaveChangesAsync returns the number of rows written. Zero stops here, before the
            // Instruments table is touched.
            if (result < 1)
            {
                return false;
            }
            // Now update the instrument too
            Instrument _Instrument = await _PortalDBContext.Instruments.Where(
                e =>e.SerialNo == _InstrumentConfig.SerialNo.ToString()
                ).FirstOrDefaultAsync();
            // The lookup compares the string Instrument.SerialNo with the config's SerialNo passed
            // through ToString, so serial 1234 matches "1234" exactly, with no padding.
            if (_Instrument != null)
            {
                // The wheel number comes from txtProgrom_FilterWheel, which LoadProgramForm fills
                // from _InstrumentConfig.FilterWheel.
                _Instrument.WheelNumber = int.Parse(txtProgrom_FilterWheel.Text);
                // HeaterFitted is not read from chkProgram_HeaterFitted here; it is the value
                // _InstrumentConfig already holds.
                if (_InstrumentConfig.HeaterFitted == true)
                {
                    // Heated units carry a trailing H on the stock code. If the H is already
                    // there, the stored code and description are left unchanged.
                    if(string.IsNullOrEmpty(_Instrument.StockCode) || _Instrument.StockCode.Substring(_Instrument.StockCode.Length-1,1)!="H")
                    {
                        // With a stock code "ABC" and a description "Meter", the row becomes
                        // "ABCH" and "Meter Heated".
                        _Instrument.StockCode = $"{txtProgram_StockCode.Text}H";
                        _Instrument.Instrument1 = $"{txtProgram_Description.Text} Heated";
                    }                  
                }
                else
                {
                    // Without a heater, the code and description are overwritten from the form on
                    // each save, so a stored trailing H is dropped.
                    _Instrument.StockCode = txtProgram_StockCode.Text;
                    _Instrument.Instrument1 = $"{txtProgram_Description.Text}";
                }
                _PortalDBContext.Instruments.Update(_Instrument);
            }
            else // This is a new instrument so lets add it
            {
                // A new row takes the description, the MAC with its colons removed ("AB:CD:EF"
                // becomes "ABCDEF"), the trimmed serial, and the current local time as
                // ManufactureDate, which LoadInstrumentTypes uses to order instruments.
                _Instrument = new Instrument();
                _Instrument.Instrument1 = txtProgram_Description.Text;
                _Instrument.Macaddress = txtProgram_MAC.Text.Replace(":",""); 
                _Instrument.SerialNo = txtProgram_SerialNo.Text.Trim();
                _Instrument.WheelNumber = int.Parse(txtProgrom_FilterWheel.Text);
                _Instrument.ManufactureDate = DateTime.Now;
                if (_InstrumentConfig.HeaterFitted == true)
                {
                    // Same suffix rule as in the update branch, applied to the new object before
                    // it is added.
                    if (string.IsNullOrEmpty(_Instrument.StockCode) || _Instrument.StockCode.Substring(_Instrument.StockCode.Length - 1, 1) != "H")
                    {
                        _Instrument.StockCode = $"{txtProgram_StockCode.Text}H";
                        _Instrument.Instrument1 = $"{txtProgram_Description.Text} Heated";
                    }
                }
                else
                {
                    _Instrument.StockCode = txtProgram_StockCode.Text;
                    _Instrument.Instrument1 = $"{txtProgram_Description.Text}";
                }
                // AddAsync only starts tracking the entity; the insert is sent by the
                // SaveChangesAsync below.
                await _PortalDBContext.Instruments.AddAsync(_Instrument);
            }
            // One call writes either the update or the insert. A count below 1 returns false even
            // though the InstrumentConfig row has already been saved by the earlier call.
            result= await _PortalDBContext.SaveChangesAsync();
            if (result < 1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Being async void, callers cannot await it, so the lists may still be filling when the
        /// caller carries on. It fills two instrument-type combos, then a list with one row per
        /// instrument serial.
        /// </summary>
        private async void LoadInstrumentTypes()
        { 
            cmbInstType.Items.Clear();
            TextboxInstType.Items.Clear();
            Portal_dbContext _dbContext = new Portal_dbContext();
            // GroupBy on Type and Sensor, projected into new InstrumentType objects, gives one
            // entry per distinct pair; only those two properties are set.
            List< InstrumentType> InstrumentTypeList = await _dbContext.InstrumentTypes
                .GroupBy(e => new
            {
                e.Type,
                e.Sensor
            }).Select(g =>new InstrumentType
            {
                Type = g.Key.Type,
                Sensor = g.Key.Sensor
            }).ToListAsync();
            // The wait cursor is set only after the awaited query has finished.
            Cursor.Current = Cursors.WaitCursor;

            lbFilterWheelInstruments.Items.Clear();

            if (InstrumentTypeList != null)
            {
                for (int i = 0; i < InstrumentTypeList.Count; i++)
                {
                    // Every Type goes into TextboxInstType, so a Type recorded with two sensors
                    // appears twice. cmbInstType only receives Types whose Sensor is one of the
                    // two named models.
                    TextboxInstType.Items.Add(InstrumentTypeList[i].Type);
                    if (InstrumentTypeList[i].Sensor =="PFX-i701")
                    {
                        cmbInstType.Items.Add(InstrumentTypeList[i].Type);
                    }
                    if (InstrumentTypeList[i].Sensor == "PFX-i722")
                    {
                        cmbInstType.Items.Add(InstrumentTypeList[i].Type);
                    }
                }
            }
            // fill big list with everything for select filter wheel instruments on the right of the form
            List<Instrument> InstrumentList =_dbContext.Instruments.OrderByDescending( e=>e.ManufactureDate).ToList();
            if (InstrumentList != null)
            {
                foreach(Instrument i in InstrumentList )
                {
                    bool blFound = false;
                    for(int j=0;j<lbFilterWheelInstruments.Items.Count; j++)
                    {
                        // Items begin with SerialNo.PadLeft(7) and a space. The list is ordered
                        // newest ManufactureDate first, so the row kept is the newest one per
                        // serial.
                        if (((string)lbFilterWheelInstruments.Items[j]).StartsWith(i.SerialNo.PadLeft(7) + " "))
                        {
                            blFound = true;
                            break;
                        }
                    }
                    if (!blFound)
                    {
                        // For serial "1234", the item starts "   1234 " and is followed by
                        // Instrument1 and the result of FindLastComponent. The duplicate test
                        // above matches on that same padded prefix.
                        lbFilterWheelInstruments.Items.Add(i.SerialNo.PadLeft(7) + " " + i.Instrument1 +" " + i.FindLastComponent());
                    }
                }
            }
            Cursor.Current = Cursors.Default;
            // The label shows how many distinct serials were listed.
            lblFilterWheelCount.Text = lbFilterWheelInstruments.Items.Count.ToString();
        }
        /// <summary>
        /// Setting index 0 requires cmbFilterWheelType to hold at least one item.
        /// LoadFilterWheelForm fills the combo before calling this, and an empty combo makes the
        /// assignment throw.
        /// </summary>
        private void ClearFilterWheelForm()
        { 
            cmbFilterWheelType.SelectedIndex = 0;
            txtFilterWheelID.Text = "";
            chkArchive.Checked = false;
           
        }
        /// <summary>
        /// Does nothing when instConfig is null. Otherwise it awaits FillInstrumentConfig, then
        /// fills the stock code, work order, calibration, gain and Program-tab controls from
        /// instConfig, reading _InstrumentStatus for the version. Being async void, callers cannot
        /// wait for it to finish.
        /// </summary>
        private async void FillInstConfigForm(InstrumentConfig instConfig)
        {
            // The Version comes out of the instrument status
            // While the stock code has multiple components.
            // This is now going to be a combination  
            // but in the database it will be held with 
            //the dot, as universal stock codes have dots
            //no dots = legacy
            // Hard coded so that if the code changes we can still read version
            if(instConfig != null)
            {
                 await FillInstrumentConfig(instConfig);
                 txtStockCode.Text = instConfig.StockCode;
                // A code with a dot after its first character is kept as it is. Otherwise, a
                // positive status Version appends ".HeaterFitted.Version" from _InstrumentStatus,
                // and no version appends ".0.00", so "ABC" becomes "ABC.0.00".
                if(_InstrumentStatus.Version > 0)
                {
                    // Code already includes version
                    // Just need to find last length of string
                    // but its not the right length so we need to 
                   string strStockCode = txtStockCode.Text;
                   // LastIndexOf returns -1 when there is no dot. Because the test is dot > 0, a
                   // dot at position 0 also counts as no dot.
                   int dot = strStockCode.LastIndexOf('.');
                   if(dot > 0 )
                   {
                       // Have srock code with version
                   }
                   else
                    {
                        txtStockCode.Text = $"{txtStockCode.Text}.{_InstrumentStatus.HeaterFitted}.{_InstrumentStatus.Version}";
                    }
                }    
                else if (txtStockCode.Text.LastIndexOf('.') <= 0)
                {
                    // add 00 to a legacy code
                    txtStockCode.Text = $"{txtStockCode.Text}.0.00";
                }
                chkArchive.Checked = instConfig.ArchivingMeasurements;
                Portal_dbContext _dbContext = new Portal_dbContext();
                // do a look up on instrument to find the corect work order
                Instrument Instrument = _dbContext.Instruments
                    .Where(e => e.SerialNo == instConfig.SerialNo.ToString()).FirstOrDefault();
                if (Instrument != null)
                {
                    txtWorkOrder.Text = Instrument.WorkOrder;
                }
                else
                {
                    txtWorkOrder.Text = "";
                }

                // Only the value 1 ticks auto-calibrate; any other value unticks it.
                if (instConfig.AutoCalibrate == 1)
                {
                    chkAutoCalibrate.Checked= true;
                }
                else
                {
                    chkAutoCalibrate.Checked = false;
                }
                // A CalibratePeriod of 1000 shows 1000*24/1000 = 24. NumericUpDown throws if the
                // result lies outside the control's Minimum and Maximum.
                nudAutoCalibratePeriod.Value = (instConfig.CalibratePeriod*24)/1000;
                // Only the first GainValues entry is read; 1 ticks auto gain.
                if (instConfig.GainValues[0] == 1)
                {
                    chkAutoGain.Checked= true;
                }
                else
                {
                    chkAutoGain.Checked = false;
                }

                // A stored value S shows as S / 60 and S % 60, the split that
                // SaveInstrumentConfigAsync and LoadProgramForm use.
                string strHour = (instConfig.AveragingPeriod / 60).ToString();
                string strMin = (instConfig.AveragingPeriod % 60).ToString();

                // Single-digit parts get a leading zero, so 65 becomes "01:05". This gives the
                // five-character hh:mm text that the save check reads by position.
                if (strHour.Length < 2)
                {
                    strHour = $"0{strHour}";
                }
                if (strMin.Length < 2)
                {
                    strMin = $"0{strMin}";
                }

                txtProgram_AvgInterval.Text = $"{strHour}:{strMin}";
                // others are just bit wise operations we can do inline
                // but start with validity checks
                // these shoiuld never fail (but may be you never know)
                cmbProgram_Illuminant.SelectedIndex =(int)instConfig.Illuminant;
                cmbProgram_Observer.SelectedIndex = (int)instConfig.Observer;
                cmbProgram_UserIDEntry.SelectedIndex = (int)instConfig.UserId;
                cmbProgram_UserSampliIDEntry.SelectedIndex = (int)instConfig.SampleId;
                cmbProgram_AveragringMethod.SelectedIndex = (int)instConfig.AveragingMethod;
                cmbProgram_LogTo.SelectedIndex = (int)instConfig.LoggingTarget;
                txtProgram_UserPathLength.Text = instConfig.UserPathLen.ToString();
                txtProgram_HeaterTargetTemp.Text = instConfig.TargetTemp.ToString();
                txtProgram_NoMeasuresToAvg.Text = instConfig.AveragingNum.ToString();

                chbProgram_HeaterOn.Checked = instConfig.HeaterOn;
                cmbProgram_CellPathLength.SelectedIndex = (int)instConfig.CellPathIndex;
                chbProgram_PathLengthUnitsMetric.Checked = instConfig.UnitsMetric;
                chbProgram_CellPathCorrection.Checked = instConfig.CellLenCorrection;
                chbProgram_Averageing.Checked = instConfig.AveragingEnabled;
                chbProgram_MeasurementLogging.Checked = instConfig.LoggingEnabled;
                // The rest are fixed functions so no need to check
                chbProgram_LampManual.Checked = false; 
                chbProgram_LampAlwaysOff.Checked = false;
                chbProgram_PreWarmingLampOff.Checked = false;
                chbProgram_PreWarmingLampOn.Checked = true;
                chbProgram_DateEuropean.Checked = true;
                chbProgrom_decmalcomma.Checked = false;
                chbProgram_LanguageUSEnglish.Checked = false;
            }
        }
        //Converts the low three bytes of an int to MAC802.3-format
        public string MAC802DOT3(ulong macAddress)
        {
            // On a little-endian machine, reversing BitConverter's eight bytes puts the most
            // significant byte first. Joining them gives 23 characters, and [15..] keeps the last
            // 8, which are the low three bytes. So 0xABCDEF gives "00:00:00:00:00:AB:CD:EF" and
            // then "AB:CD:EF"; any higher bytes are dropped.
            return string.Join(":",
                BitConverter.GetBytes(macAddress)
                .Reverse()
                .Select(b => b.ToString("X2"))
            )[15..];
        }

        //Converts from MAC802.3-format MAC-Address to int 
        public int MAC802DOT3(string macAddress)
        {
            // The colons are removed and the rest is read as base 16, so "AB:CD:EF" becomes
            // "ABCDEF", which is 11259375.
            return Convert.ToInt32(macAddress.Replace(":", ""), 16);
        }
        /// <summary>
        /// Fills the type combo with anonymous {Text, Value} items in Id order. DisplayMember
        /// "Text" shows each name, while Value carries the Id as a string. It then resets the
        /// filter-wheel fields.
        /// </summary>
        private async void LoadFilterWheelForm()
        {
            Portal_dbContext _dbContext = new Portal_dbContext();
            // ToListAsync returns an empty list when there are no rows, so the loop adds nothing
            // and ClearFilterWheelForm then meets an empty combo.
            List<FilterWheelType> FilterWheelTypesList = await _dbContext.FilterWheelTypes.OrderBy(e => e.Id).ToListAsync();
            cmbFilterWheelType.Items.Clear();
            cmbFilterWheelType.DisplayMember = "Text";
            if (FilterWheelTypesList != null)
            {
                for (int i = 0; i <  FilterWheelTypesList.Count; i++)
                {
                    cmbFilterWheelType.Items.Add(new { Text = FilterWheelTypesList[i].Name, Value = FilterWheelTypesList[i].Id.ToString() });
                }
            }
            ClearFilterWheelForm();

        } //End LoadFilterWheelForm

        /// <summary>
        /// Fills two checked lists from the same ColourScales rows in Id order. lbColourScales is
        /// ticked from bits sized by the database scale count, and chlbScales from bits sized by
        /// _InstrumentConfig.NumberOfScales. Both lists are cleared and filled in the same order,
        /// so an index in one names the same scale in the other. There is no await, so the method
        /// runs to completion before returning.
        /// </summary>
        async Task LoadColourScales()
        { 
            lbColourScales.Items.Clear(); // Added 14/11/24
             Portal_dbContext _dbContext = new Portal_dbContext();
            List<ColourScale> ColourScaleList = _dbContext.ColourScales.OrderBy(e=>e.Id).ToList();
            Cursor.Current = Cursors.WaitCursor;
            // The list is in bit order (ids follow the scale positions): Scales0 fills entries 0
            // to 31 and Scales1 the rest, sized to the number of scales in the database.
            char[] arrBits = LoadScaleArray((uint)_InstrumentConfig.Scales0, (uint)_InstrumentConfig.Scales1, ColourScaleList.Count);
            string strText;
            if (ColourScaleList.Count > 0)
            {
                for (int i = 0; i < ColourScaleList.Count; i++)
                {
                    strText = $"{ColourScaleList[i].ColourScale1}";
                    { 
                        int index = lbColourScales.Items.Add(strText);
                        // Guards against a bit array shorter than the list.
                        if(i<arrBits.Length)
                        {
                            if (arrBits[i] == '1')
                            {
                                lbColourScales.SetItemChecked(index, true);
                            }
                        }
                    }  
                }
            }          

            chlbScales.Items.Clear();
            // When NumberOfScales is null, chlbScales lists every scale with none ticked.
            uint? uiNoScales = _InstrumentConfig.NumberOfScales;
            char[]? arrBitsScales = null;
            if (uiNoScales != null)
            {
                arrBitsScales = LoadScaleArray((uint)_InstrumentConfig.Scales0, (uint)_InstrumentConfig.Scales1, (int)uiNoScales);
            }
            Cursor.Current = Cursors.Default;

            if (ColourScaleList.Count > 0)
            {
                for(int i=0; i < ColourScaleList.Count; i++)
                {
                    CheckState chk = CheckState.Unchecked;
                    strText = $"{ColourScaleList[i].ColourScale1}";
                    int index = chlbScales.Items.Add(strText);
                    // We will rely on the fact that the same binary sequence is used for both
                    // scale strings
                    if (arrBitsScales != null && i < arrBitsScales.Length)
                    {
                        if (arrBitsScales[i] == '1')
                        {
                        chlbScales.SetItemChecked(index, true);
                        chk = CheckState.Checked;
                        }
                    }

                    // The index returned by chlbScales is used on lbColourScales, which holds the
                    // same scale at the same position. A set bit here overrides Checked with
                    // Indeterminate.
                    if (arrBits[i] == '1')
                    {
                        lbColourScales.SetItemChecked(index, true);
                        chk = CheckState.Indeterminate;
                    }

                    // Checked and Indeterminate both select the row in lbColourScales; Unchecked
                    // leaves that row's selection as it was.
                    switch (chk)
                    {
                        case CheckState.Checked:
                            lbColourScales.SetSelected(index, true);
                            break;
                        case CheckState.Indeterminate:
                            lbColourScales.SetSelected(index, true);
                            break;
                    }
                    
                }
            }
        }
        /// <summary>
        /// Copies _InstrumentConfig, together with the already-filled txtStockCode and chlbScales,
        /// into the Program tab, so those two reflect whatever FillInstConfigForm and
        /// LoadColourScales last set. Nullable fields are copied only when they have a value, and
        /// otherwise the control keeps its previous content.
        /// </summary>
        private void LoadProgramForm()
        { 
            txtProgram_SerialNo.Text = _InstrumentConfig.SerialNo.ToString();
            txtProgram_StockCode.Text = txtStockCode.Text.Trim();
            txtProgram_Description.Text = _InstrumentConfig.Description;
            chkProgram_HeaterFitted.Checked = _InstrumentConfig.HeaterFitted;
           
            // MAC_Company_No is placed before the three low bytes from MAC802DOT3. For example,
            // Macaddress 0xABCDEF shows that prefix followed by "AB:CD:EF".
            txtProgram_MAC.Text = $"{MAC_Company_No}{MAC802DOT3((ulong)_InstrumentConfig.Macaddress)}";
            txtProgrom_FilterWheel.Text = _InstrumentConfig.FilterWheel.ToString();

            lbProgram_Scales.Items.Clear();
            // Only items whose state is exactly Checked are copied. LoadColourScales sets those
            // ticks from the NumberOfScales-sized bits.
            for(int i = 0; i < chlbScales.Items.Count; i++)
            {
                if(chlbScales.GetItemCheckState(i) ==CheckState.Checked)
                {
                    lbProgram_Scales.Items.Add($"{chlbScales.Items[i].ToString()}");
                }
            }
            if(_InstrumentConfig.Illuminant != null)
            { 
                cmbProgram_Illuminant.SelectedIndex= (int)_InstrumentConfig.Illuminant;
            }
            if(_InstrumentConfig.Observer != null)
            { 
                cmbProgram_Observer.SelectedIndex = (int)_InstrumentConfig.Observer;
            }
            if(_InstrumentConfig.TargetTemp != null)
            {
                txtProgram_HeaterTargetTemp.Text =  _InstrumentConfig.TargetTemp.ToString();
            }
            if(_InstrumentConfig.CellPathIndex != null)
            { 
                cmbProgram_CellPathLength.SelectedIndex =(int)_InstrumentConfig.CellPathIndex;
            }
            if(_InstrumentConfig.UserPathLen!=null)
            { 
                txtProgram_UserPathLength.Text = _InstrumentConfig.UserPathLen.ToString(); 
            }
            chbProgram_PathLengthUnitsMetric.Checked = _InstrumentConfig.UnitsMetric;
            if(_InstrumentConfig.UserId !=null)
            { 
                cmbProgram_UserIDEntry.SelectedIndex = (int)_InstrumentConfig.UserId;
            }
            if(_InstrumentConfig.SampleId !=null)
            { 
                cmbProgram_UserSampliIDEntry.SelectedIndex=(int)_InstrumentConfig.SampleId;
            }
            chbProgram_Averageing.Checked = _InstrumentConfig.AveragingEnabled;
            if(_InstrumentConfig.AveragingNum !=null)
            { 
                txtProgram_NoMeasuresToAvg.Text = _InstrumentConfig.AveragingNum.ToString();
            }
            if(_InstrumentConfig.AveragingMethod !=null)
            {
                cmbProgram_AveragringMethod.SelectedIndex = (int)_InstrumentConfig.AveragingMethod;
            }
            // Shows hours as AveragingPeriod / 60 and minutes as the remainder,
            // each as two digits, the positions SaveInstrumentConfigAsync reads.
            if(_InstrumentConfig.AveragingPeriod != null)
            {
                // We store this in hours min seconds, here as total just to work with the fom
                //The arduino does the calc
                txtProgram_AvgInterval.Text =((int)(_InstrumentConfig.AveragingPeriod/ 60)).ToString("00") + ":" +
                    ((int)(_InstrumentConfig.AveragingPeriod% 60)).ToString("00");
            }
            chbProgram_MeasurementLogging.Checked = _InstrumentConfig.LoggingEnabled;
            if(_InstrumentConfig.LoggingTarget !=null)
            { 
                cmbProgram_LogTo.SelectedIndex = (int)_InstrumentConfig.LoggingTarget;
            }
        }
        /// <summary>
        /// Passing true disables every listed Program control, sets blCritical, and clears
        /// blnStatus, which makes GetStatusAsync skip its poll; passing false reverses all three.
        /// </summary>
        private void DisableProgram(bool blnEnabled)
        {
            blCritical = blnEnabled;
            blnStatus = !blnEnabled;
            btnProgramBack.Enabled = !blnEnabled;
            btnProgramInstrument.Enabled = !blnEnabled;
            btnProgramSave.Enabled= !blnEnabled;
            cmbProgram_Illuminant.Enabled= !blnEnabled;
            cmbProgram_Observer.Enabled = !blnEnabled;
            txtProgram_HeaterTargetTemp.Enabled= !blnEnabled;
            chbProgram_HeaterOn.Enabled= !blnEnabled;
            cmbProgram_CellPathLength.Enabled= !blnEnabled;
            txtProgram_UserPathLength.Enabled= !blnEnabled;
            chbProgram_PathLengthUnitsMetric.Enabled= !blnEnabled;
            chbProgram_CellPathCorrection.Enabled= !blnEnabled;
            cmbProgram_UserIDEntry.Enabled= !blnEnabled;
            cmbProgram_UserSampliIDEntry.Enabled= !blnEnabled;
            chbProgram_Averageing.Enabled= !blnEnabled;
            txtProgram_NoMeasuresToAvg.Enabled= !blnEnabled;
            cmbProgram_AveragringMethod.Enabled = !blnEnabled;
            txtProgram_AvgInterval.Enabled= !blnEnabled;
            chbProgram_MeasurementLogging.Enabled= !blnEnabled;
            cmbProgram_LogTo.Enabled= !blnEnabled;
        }
        /// <summary>
        /// Follows the same pattern for the Diagnostics tab. Both methods write the same two flags,
        /// so whichever ran last decides them.
        /// </summary>
        private void DisableDiagnostics(bool blnEnabled)
        {
            blCritical = blnEnabled;
            blnStatus = !blnEnabled;
            btnDiagnosticsLamp.Enabled = !blnEnabled;
            btnDiagnosticsHome.Enabled = !blnEnabled;
            btnDiagnosticsMoveSteps.Enabled = !blnEnabled;
            btnDiagnosticsPerformHomes.Enabled = !blnEnabled;
            btnDiagnosticsGoToFilter.Enabled = !blnEnabled;
            btnDiagnosticsGetADC.Enabled = !blnEnabled;
            btnDiagnosticsGetGainValues.Enabled = !blnEnabled;
            btnAutoSetGain.Enabled = !blnEnabled;
            btnDiagnosticsFillScreen.Enabled = !blnEnabled;
            btnDiagnosticsReturnScreen.Enabled = !blnEnabled;
            btnDiagnosticsGetMeasurementData.Enabled = !blnEnabled;
            btnDiagnosticsSaveRefReadings.Enabled = !blnEnabled;
            btnDiagnosticsUpgradeInstrument.Enabled = !blnEnabled;
            cmbDiagnosticsUpgradeRequiredType.Enabled = !blnEnabled;
            txtDiagnosticsScalePasswordSerialNo.Enabled = !blnEnabled;
            txtDiagnosticsUpgradeSerialNumber.Enabled = !blnEnabled;
            btnDiagnosticsBackLight.Enabled = !blnEnabled;
        }
        /// <summary>
        /// Rebuilds the grid with 16 fixed rows, each holding a label string in the first cell and
        /// 0 in the second. Clearing first stops repeated calls from stacking duplicate rows.
        /// </summary>
        private void LoadADCGainTable()
        { //Clear To remove previously unwanted entries
            dgvDiagnosticsADCGain.Rows.Clear();
            ////Default Rows
            dgvDiagnosticsADCGain.Rows.Add(["420", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["445", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["460", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["470", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["490", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["510", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["530", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["550", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["570", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["595", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["605", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["630", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["645", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["670", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["685", 0]);

            dgvDiagnosticsADCGain.Rows.Add(["710", 0]);
        }
        /// <summary>
        /// Lists colour scales on the upgrade tab for SerialNumber and ticks them from that
        /// instrument's Scales0 and Scales1. The queries run synchronously although the method is
        /// async.
        /// </summary>
        private async Task FillDiagnosticsUpgradeForm(int? SerialNumber)
        {
            lbDiagnosticsUpgradeScales.Items.Clear(); // Added 14/11/24

            Portal_dbContext _dbContext = new Portal_dbContext();
            List<ColourScale> ColourScaleList = _dbContext.ColourScales.OrderBy(e=>e.Id).ToList();
            Cursor.Current = Cursors.WaitCursor;
            // FirstOrDefault gives null when no config row has this serial, which selects the else
            // branch below.
            InstrumentConfig instrumentConfig = _dbContext.InstrumentConfigs.Where(s=>s.SerialNo == SerialNumber).FirstOrDefault();
            // The bits come from the row found by SerialNumber; an instrument not in the database
            // lists every scale unticked. That row also decides whether the list is cut down to
            // Site UK.
            char[] arrBits = instrumentConfig == null ? new char[0] : LoadScaleArray((uint)instrumentConfig.Scales0, (uint)instrumentConfig.Scales1, ColourScaleList.Count);
            
            if (instrumentConfig != null)
            {
                if (ColourScaleList.Count > 0)
                {
                    string strText;
                    for (int i = 0; i < ColourScaleList.Count; i++)
                    {
                        // Filtering on Site does not change i, which stays the position in the
                        // full list. So each listed scale is still ticked from its own bit even
                        // when earlier rows were skipped.
                        if (ColourScaleList[i].Site == "UK")
                        {
                            strText = $"{ColourScaleList[i].ColourScale1}";
                            int index=lbDiagnosticsUpgradeScales.Items.Add(strText);
                            if (i < arrBits.Length)
                            {
                                if (arrBits[i] == '1')
                                {
                                    lbDiagnosticsUpgradeScales.SetItemChecked(index, true);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                string strText;
                for (int i = 0; i < ColourScaleList.Count; i++)
                {
                    strText = ColourScaleList[i].ColourScale1;
                    int index = lbDiagnosticsUpgradeScales.Items.Add(strText);
                    if (i < arrBits.Length)
                    {
                        if (arrBits[i] == '1')
                        {
                            lbDiagnosticsUpgradeScales.SetItemChecked(index, true);
                        }
                    }
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Expands two 32-bit masks into a '1'/'0' array where index i is bit i: indexes 0–31 come
        /// from uiScales0 and 32 upward from uiScales1. ListItemCount must be at least 32, since
        /// PadLeft rejects a negative width, and PadLeft never truncates, so a wider uiScales1
        /// gives a longer array. For example, Scales0=5, Scales1=1 and a count of 34 give '1' at
        /// indexes 0, 2 and 32.
        /// </summary>
        private char[] LoadScaleArray(uint uiScales0, uint uiScales1, int ListItemCount)
        { 
            string strScales0 = Convert.ToString(uiScales0, 2);
            string strScales1 = Convert.ToString(uiScales1, 2);
            strScales0 = strScales0.PadLeft(32, '0');
            string strScales = strScales1.PadLeft(ListItemCount - 32, '0') + strScales0;
            char[] arrBits = strScales.ToCharArray();
            Array.Reverse(arrBits);
            return arrBits;
        }
        /// <summary>
        /// Does the reverse of LoadScaleArray: index i of the input is scale i, and only '0' and
        /// '1' are expected. After reversing, the last 32 characters hold scales 31 down to 0 and
        /// become command0, and the leading characters become command1. For example, 34 characters
        /// with '1' at indexes 0 and 32 give (1, 1).
        /// </summary>
        private (uint command0, uint command1) PrepareScaleSave(string strNewScalesBinary)
        {
            
            char[] arryNewScalesBinary = strNewScalesBinary.ToCharArray();
            Array.Reverse(arryNewScalesBinary);
            strNewScalesBinary = new string(arryNewScalesBinary);
            string strSplit0 = strNewScalesBinary.Substring(strNewScalesBinary.Length - 32, 32);                    
            string strSplit1 = strNewScalesBinary.Substring(0, strNewScalesBinary.Length - 32);
            uint iScale0 = Convert.ToUInt32(strSplit0, 2);
            uint iScale1 = Convert.ToUInt32(strSplit1, 2);
            return (iScale0, iScale1);
        }
    #region HID Handling
        #region Device Detection


        /// <summary>
        /// Finds the instrument among the HID interfaces present. It counts them, opens each one,
        /// and takes the first whose vendor ID, product ID, usage page and usage all match, storing
        /// its index in HIDDeviceData.iDevice and setting State. Label updates go through Invoke so
        /// that they run on the form's UI thread.
        /// </summary>
        void CheckHID()
        {
            int deviceNo = FindDeviceNumber();
            // FindKnownHIDDevices writes into this array by index, so it must not enumerate more
            // interfaces than FindDeviceNumber counted. Entries from an earlier check are kept, so
            // OpenHIDDevice closes their handles and frees their preparsed data before reopening.
            Array.Resize(ref HIDDeviceData.Device, deviceNo);
            FindKnownHIDDevices(ref HIDDeviceData.Device);
            for (int i = 0; i < deviceNo; i++)
            {
                // Each of the four checks adds one, and only a score of 4 selects the interface.
                int iScore = 0;
                if (HIDDeviceData.Device[i].Attributes.VendorID == 7337)
                {
                    iScore++;
                }

                if (HIDDeviceData.Device[i].Attributes.ProductID == 0)
                {
                    iScore++;
                }

                if (HIDDeviceData.Device[i].Caps.UsagePage == 0xff00)
                {
                    iScore++;
                }

                if (HIDDeviceData.Device[i].Caps.Usage == 1)
                {
                    iScore++;
                }

                if (iScore == 4)
                {
                    HIDDeviceData.iDevice = i;
                    HIDDeviceData.State = true;
                    this.Invoke((MethodInvoker)delegate { lblInstConnected.Text = "Connected"; lblInstConnected.ForeColor = Color.Green; });
                    Application.DoEvents();
                    return;
                }
            }

            this.Invoke((MethodInvoker)delegate { lblInstConnected.Text = "Disconnected"; lblInstConnected.ForeColor = Color.Crimson; });
            this.Invoke((MethodInvoker)delegate { DisplayStatus("", Color.Green); });
            Application.DoEvents();
        }
        private int FindDeviceNumber()
        {
            Guid guidHidDevices = new Guid();
            SP_DEVICE_INTERFACE_DATA deviceInfoData = new SP_DEVICE_INTERFACE_DATA();

            HidD_GetHidGuid(ref guidHidDevices);
            SetupDiDestroyDeviceInfoList(hardwareDeviceInfo);
            hardwareDeviceInfo = SetupDiGetClassDevs(ref guidHidDevices, IntPtr.Zero, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            deviceInfoData.cbSize = Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DATA));
            int i;
            // The loop body is empty: i advances until SetupDiEnumDeviceInterfaces returns false,
            // so it ends as the interface count. The previous list in hardwareDeviceInfo is
            // destroyed first, so the field only ever holds the newest list.
            for (i = 0; SetupDiEnumDeviceInterfaces(hardwareDeviceInfo, IntPtr.Zero, ref guidHidDevices, i, ref deviceInfoData); i++) ;
            return i;
        }
        private int FindKnownHIDDevices(ref HID_DEVICE[] HID_Devices)
        {
            Guid guidHidDevices = new Guid();
            SP_DEVICE_INTERFACE_DATA deviceInfoData = new SP_DEVICE_INTERFACE_DATA();
            SP_DEVICE_INTERFACE_DETAIL_DATA detailedInfoData = new SP_DEVICE_INTERFACE_DETAIL_DATA();
            bool bSuccess;
            int iMembers, iRequiredSize;

            HidD_GetHidGuid(ref guidHidDevices);
            SetupDiDestroyDeviceInfoList(hardwareDeviceInfo);
            hardwareDeviceInfo = SetupDiGetClassDevs(ref guidHidDevices, IntPtr.Zero, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            deviceInfoData.cbSize = Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DATA));
            for (iMembers = 0; SetupDiEnumDeviceInterfaces(hardwareDeviceInfo, IntPtr.Zero, ref guidHidDevices, iMembers, ref deviceInfoData); iMembers++)
            {
                iRequiredSize = 0;
                // The first call passes no buffer, only to learn iRequiredSize, and its result is
                // ignored.
                bSuccess = SetupDiGetDeviceInterfaceDetail(hardwareDeviceInfo, ref deviceInfoData, IntPtr.Zero, 0, ref iRequiredSize, IntPtr.Zero);
                // cbSize must give the size of the structure's fixed part for the running pointer
                // width, as SetupDiGetDeviceInterfaceDetail expects: 8 on 64-bit and 5 on 32-bit,
                // not the size of the whole buffer.
                if (IntPtr.Size == 8)
                {
                    detailedInfoData.cbSize = 8;
                }
                else if (IntPtr.Size == 4)
                {
                    detailedInfoData.cbSize = 5;
                }
                bSuccess = SetupDiGetDeviceInterfaceDetail(hardwareDeviceInfo, ref deviceInfoData, ref detailedInfoData, iRequiredSize, ref iRequiredSize, IntPtr.Zero);
                // Each interface is opened into the slot matching its enumeration index.
                OpenHIDDevice(detailedInfoData.DevicePath, ref HID_Devices, iMembers);
            }
            return iMembers;

        }

        /// <summary>
        /// Refreshes slot iHIDD. It closes the handle left there by an earlier check, opens the
        /// path for shared read and write, frees and reloads the preparsed data, then reads the
        /// attributes and capabilities. The results of these calls are discarded, so a failed call
        /// leaves the freshly created empty structures in place, and those then fail CheckHID's
        /// match.
        /// </summary>
        private void OpenHIDDevice(string DevicePath, ref HID_DEVICE[] HID_Device, int iHIDD)
        {
            HID_Device[iHIDD].DevicePath = DevicePath;
            CloseHandle(HID_Device[iHIDD].Pointer);
            HID_Device[iHIDD].Pointer = CreateFile(HID_Device[iHIDD].DevicePath, GENERIC_WRITE | GENERIC_READ, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
            HID_Device[iHIDD].Caps = new HIDP_CAPS();
            HID_Device[iHIDD].Attributes = new HIDD_ATTRIBUTES();
            _ = HidD_FreePreparsedData(ref HID_Device[iHIDD].Ppd);
            HID_Device[iHIDD].Ppd = IntPtr.Zero;
            _ = HidD_GetPreparsedData(HID_Device[iHIDD].Pointer, ref HID_Device[iHIDD].Ppd);
            _ = HidD_GetAttributes(HID_Device[iHIDD].Pointer, ref HID_Device[iHIDD].Attributes);
            _ = HidP_GetCaps(HID_Device[iHIDD].Ppd, ref HID_Device[iHIDD].Caps);
            // One 126-byte unmanaged buffer is reused for all three strings and freed at the end.
            // Each string is stored only when its call succeeds.
            IntPtr Buffer = Marshal.AllocHGlobal(126);
            if ((HidD_GetManufacturerString(HID_Device[iHIDD].Pointer, Buffer, 126)))
            {
                HID_Device[iHIDD].Manufacturer = Marshal.PtrToStringAuto(Buffer);
            }
            if ((HidD_GetProductString(HID_Device[iHIDD].Pointer, Buffer, 126)))
            {
                HID_Device[iHIDD].Product = Marshal.PtrToStringAuto(Buffer);
            }
            if ((HidD_GetSerialNumberString(HID_Device[iHIDD].Pointer, Buffer, 126)))
            {
                // A serial string that is not a number makes TryParse store 0 in SerialNumber.
                _ = int.TryParse(Marshal.PtrToStringAuto(Buffer), out HID_Device[iHIDD].SerialNumber);
            }
            Marshal.FreeHGlobal(Buffer);
        }

        /// <summary>
        /// Does nothing unless polling is on (blnStatus) and CheckHID has found the device (State).
        /// The reply is handled by CheckResponseAsync.
        /// </summary>
        private async Task GetStatusAsync()
        {
            if ((blnStatus) && (HIDDeviceData.State))
            {
                // The timer is stopped while the request is in flight so polls cannot overlap. It
                // is restarted so the next poll fires intStatusPeriod ms after this one ends. If
                // the send or the check throws, the timer stays stopped.
                tmrStatus.Change(Timeout.Infinite, Timeout.Infinite);
                PFX_USB_SETTINGS_PACKET request = new PFX_USB_SETTINGS_PACKET
                {
                    wCommand = PFX_CMD_GET_STATUS,
                    wDataSize = 0
                };
                if (await SendCommandAsync(request, HIDDeviceData.Device[HIDDeviceData.iDevice]))
                {
                    await CheckResponseAsync(HIDDeviceData.Device[HIDDeviceData.iDevice]);
                }
                tmrStatus.Change(intStatusPeriod, intStatusPeriod);
            }
        }

        /// <summary>
        /// Sends the PC's local hour, minute, day, month and two-digit year as bytes, so a year
        /// ending in 07 sends 7. It returns true only when both the send and CheckResponseAsync
        /// succeed, and it targets HIDDeviceData.iDevice as set by CheckHID.
        /// </summary>
        private async Task<bool> SetTimeDate()
        {
            PFX_USB_SETTINGS_PACKET request = new PFX_USB_SETTINGS_PACKET
            {
                wCommand = PFX_CMD_SET_DATE_TIME,
                wDataSize = (ushort)(Marshal.SizeOf(typeof(PFX_DATE_TIME)))
            };
            PFX_DATE_TIME dtTime = new PFX_DATE_TIME();
            DateTime dtCurrent = DateTime.Now;
            dtTime.ucHour = byte.Parse(dtCurrent.Hour.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture);
            dtTime.ucMin = byte.Parse(dtCurrent.Minute.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture);
            dtTime.ucDay = byte.Parse(dtCurrent.Day.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture);
            dtTime.ucMonth = byte.Parse(dtCurrent.Month.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture);
            dtTime.ucYear = byte.Parse(dtCurrent.ToString("yy"), NumberStyles.Number, CultureInfo.InvariantCulture);
            request.ucaBuffer = StructureToByteArray(dtTime);
            bool blnSuccess = false;
            // The status is shown before sending, and DoEvents lets the label repaint while the
            // command is in flight.
            this.Invoke((MethodInvoker)delegate { DisplayStatus("Sent set date time....", Color.Green); });
            Application.DoEvents();
            if (await SendCommandAsync(request, HIDDeviceData.Device[HIDDeviceData.iDevice]))
            {
                blnSuccess = await CheckResponseAsync(HIDDeviceData.Device[HIDDeviceData.iDevice]);
            }
            return blnSuccess;
        }

        #endregion Device Detection


    }
        #endregion HID Handling
}
