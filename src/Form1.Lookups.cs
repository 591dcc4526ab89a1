/*
 * Looks up instruments and filter wheels in the portal database when the user enters a serial
 * number or wheel ID, then fills the form's controls from the rows found. Each handler parses its
 * text box as an int, opens its own Portal_dbContext for the queries, and on bad input or no match
 * sets an errorProvider1 message and returns early. The instrument lookups all assign the shared
 * _InstrumentConfig field, so whichever ran last decides the record that FillInstConfigForm and
 * later code see. The file also declares two structs, one with marshalling attributes that fix
 * inline array sizes.
 */
using Microsoft.EntityFrameworkCore;
using PFXiConfig.Data;
using PFXiConfig.Models;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        //This is to allow the button on the config tool to scroll through the various readings
        #region Button Control
        //Taken from MSDN https://msdn.microsoft.com/en-us/library/windows/desktop/ee418958(v=vs.85).aspx
        public struct ButtonData
        {
            public int UsageMin;
            public int UsageMax;
            public int MaxUsageLength;
            public Int16 Usages;
        }

        #endregion

        #region Instrument / Filter Wheel Lookup

        /// <summary>
        /// Builds the list of scales offered for a scale passcode. It loads the instrument by
        /// serial number, reads its type's ColourScales string, and drops each scale whose
        /// character at the same position is 'b' (case ignored). ColourScales needs at least one
        /// character per scale row, since index i of the scales list is paired with character i.
        /// </summary>
        private async void btnDiagnosticsScalePasswordGetScales_Click(object sender, EventArgs e)
        {
            int intUpgradeSerialNumber = -1;
            if (!int.TryParse(txtDiagnosticsScalePasswordSerialNo.Text, out intUpgradeSerialNumber))
            {
                errorProvider1.SetError(txtDiagnosticsScalePasswordSerialNo, "Need a valid number");
                return;
            }

            using var db = new Portal_dbContext();
            // Overwrites the shared _InstrumentConfig, and leaves it null when no instrument
            // matches.
            _InstrumentConfig = await db.InstrumentConfigs.Where(e => e.SerialNo == intUpgradeSerialNumber).FirstOrDefaultAsync();
            if (_InstrumentConfig == null)
            {
                errorProvider1.SetError(txtDiagnosticsScalePasswordSerialNo, "Unable to find this instrument");
                return;
            }

            var scales = await db.Scales.OrderBy(e => e.Idposition).Select(e => new { e.Idposition, e.Descriptor }).ToListAsync();
            var instrumentType = await db.InstrumentTypes.Where(e => e.RemoteId == _InstrumentConfig.InstType).Select(e => new { e.ColourScales, e.Description }).FirstOrDefaultAsync();

            char[] colourScales = instrumentType.ColourScales.ToLower().ToCharArray();
            // Walks backwards so that removing an item doesn't shift the indexes still to be
            // visited, which keeps scale i aligned with character i. For example, with three
            // scales and ColourScales "aBa", only index 1 is removed, leaving the scales at
            // positions 0 and 2.
            for (int i = scales.Count() - 1; i > -1; i--)
            {
                if (colourScales[i] == 'b')
                {
                    scales.Remove(scales[i]);
                }
            }

            // Value and display members are set before DataSource so the combo binds with them.
            // The passcode box then shows the first remaining scale's Idposition padded to three
            // digits, so 7 becomes "007".
            cmbDiagnosticsScalePasscodeScale.ValueMember = "IDPosition";
            cmbDiagnosticsScalePasscodeScale.DisplayMember = "Descriptor";
            cmbDiagnosticsScalePasscodeScale.DataSource = scales;
            txtDiagnosticsScalePasswordScaleNumber.Text = ((int)cmbDiagnosticsScalePasscodeScale.SelectedValue).ToString("000");
        }

        /// <summary>
        /// Enter in the filter wheel box loads that wheel and writes its filter values into column
        /// 1 of dataGridView1.
        /// </summary>
        private async void txtFilterWheelID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                errorProvider1.SetError(txtFilterWheelID, "");
                if (string.IsNullOrEmpty(txtFilterWheelID.Text.Trim()))
                {
                    errorProvider1.SetError(txtFilterWheelID, "No filter wheel ID");
                    return;
                }

                int intWheelNumber = -1;
                if (!int.TryParse(txtFilterWheelID.Text, out intWheelNumber))
                {
                    errorProvider1.SetError(txtFilterWheelID, "Need a valid number");
                    return;
                }

                // Enter is suppressed only once the text has passed validation; on invalid input
                // the key press goes through.
                e.Handled = true;
                e.SuppressKeyPress = true;

                using var db = new Portal_dbContext();
                FilterWheel filterWheel = await db.FilterWheels.Where(e => e.WheelId == intWheelNumber).FirstOrDefaultAsync();
                if (filterWheel == null)
                {
                    errorProvider1.SetError(txtFilterWheelID, "Wheel not found");
                    return;
                }

                // The numeric WheelType is matched as a string to pick a display name and filter
                // count; for example, type 2 gives "195/Klett" with 10 filters. Any value outside
                // 0 to 4 keeps its digits as the name and a count of zero, so no grid rows are
                // written.
                string wheelType = filterWheel.WheelType.ToString();
                int numberOfFilters = 0;
                switch (wheelType)
                {
                    case "0":
                        wheelType = "880/995";
                        numberOfFilters = 16;
                        break;
                    case "1":
                        wheelType = "195";
                        numberOfFilters = 9;
                        break;
                    case "2":
                        wheelType = "195/Klett";
                        numberOfFilters = 10;
                        break;
                    case "3":
                        wheelType = "195/400";
                        numberOfFilters = 11;
                        break;
                    case "4":
                        wheelType = "";
                        numberOfFilters = 0;
                        break;
                }

                cmbFilterWheelType.SelectedIndex = cmbFilterWheelType.FindString(wheelType);
                // The selection-changed handler is called directly after the index is set. The
                // loop below then needs dataGridView1 to hold at least numberOfFilters rows.
                cmbFilterWheelType_SelectedIndexChangedAsync(this, EventArgs.Empty);

                // Filter values are taken by position from the FilterWheel properties, starting at
                // index 2, so property i goes to grid row i - 2. Stored values are tenths: a
                // stored 4505 is shown as "450.5". The value passes through ToString and
                // double.Parse in the current culture.
                PropertyInfo[] properties = typeof(FilterWheel).GetProperties();
                for (int i = 2; i < numberOfFilters + 2; i++)
                {
                    string filterValue = (double.Parse(properties[i].GetValue(filterWheel).ToString()) / 10d).ToString();
                    dataGridView1[1, i - 2].Value = filterValue;
                }

                chkArchive.Checked = filterWheel.Archive;
            }
        }

        /// <summary>
        /// Enter in the serial box does the same load as the Get Instrument button, but it
        /// suppresses the key first and has no separate blank check, so empty text gets "Need a
        /// valid number".
        /// </summary>
        private async void txtSerialNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                // Clearing Modified before the lookup marks the box's text as unchanged, whether
                // or not the lookup succeeds.
                txtSerialNumber.Modified = false;
                errorProvider1.SetError(txtSerialNumber, "");

                int intSerialNumber = -1;
                if (!int.TryParse(txtSerialNumber.Text, out intSerialNumber))
                {
                    errorProvider1.SetError(txtSerialNumber, "Need a valid number");
                    return;
                }

                using var db = new Portal_dbContext();
                _InstrumentConfig = await db.InstrumentConfigs.Where(e => e.SerialNo == intSerialNumber).FirstOrDefaultAsync();
                if (_InstrumentConfig == null)
                {
                    errorProvider1.SetError(txtSerialNumber, "Unable to find this instrument");
                    return;
                }

                FillInstConfigForm(_InstrumentConfig);
            }
        }

        /// <summary>
        /// Rejects blank or whitespace-only text with its own message before parsing. int.TryParse
        /// with its default style also accepts a number with surrounding spaces, such as " 12 ".
        /// </summary>
        private async void btnGetInstrument_Click(object sender, EventArgs e)
        {
            txtSerialNumber.Modified = false;
            errorProvider1.SetError(txtSerialNumber, "");
            if (txtSerialNumber.Text.Trim() == "")
            {
                errorProvider1.SetError(txtSerialNumber, "Requires serial number");
                return;
            }

            int intSerialNumber = -1;
            if (!int.TryParse(txtSerialNumber.Text, out intSerialNumber))
            {
                errorProvider1.SetError(txtSerialNumber, "Need a valid number");
                return;
            }

            using var db = new Portal_dbContext();
            _InstrumentConfig = await db.InstrumentConfigs.Where(e => e.SerialNo == intSerialNumber).FirstOrDefaultAsync();
            if (_InstrumentConfig == null)
            {
                errorProvider1.SetError(txtSerialNumber, "Unable to find this instrument");
                return;
            }

            FillInstConfigForm(_InstrumentConfig);
        }

        #endregion

        #region Add/Measurement Info API Variables

        /// <summary>
        /// Parameter block for adding measurement info. Field order is the layout order, and each
        /// char array marked ByValArray is stored inline with exactly its SizeConst length.
        /// </summary>
        [Serializable]
        public struct ADD_MEAS_INFO_PARAMS
        {
            /// <summary>
            /// The terminator counts toward the 20 slots, so at most 19 characters of type name
            /// fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] caInstTypeStr;    //    --	Instrument type string, NULL terminated
            public uint uiSerNo;            //    --	Instrument serial no
            public PFX_DATE_TIME sDateTime; //    --	The time and date of the test
            public float fPathLength;       //    --	The current path length
            public byte ucPLUnits;          //    --	The current path length units
            public byte ucIlluminant;       //    --	The illuminant type used
            public byte ucObserver;         //    --	The observer used
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] caSampleID;       //    --	Sample ID, NULL terminated, (optionally) UTF8 encoded
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] caUserID;         //    --	User ID, NULL terminated, (optionally) UTF8 encoded
            public ushort usDilutionFact;   //    --	The dilution factor
            public float fBrix;             //    --	The brix, if this is a PFXi that can measure it
            public int iAveraging;          //    --	The averaging mode used (this will be 2 or greater only for history sample readings)
            public float fHeaterTemp;       //    --	The heater temp (0 if N/A)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] caFirmWareVer;    //    --  Instrument's firmware version. This allows us to build
                                            //					 --  in backward compatibility with the way the reports are displayed in the R3 app.
                                            //					 --  The format is just x.xxx where x can be 0 - 9. Any non-digit or missing digit
                                            //					 --  characters should be treated as 0. Eg: Given 1.29 => 1.290 ; 2.69A3 => 2.69
                                            //					 --  Given Null or "" => "0.000". Remaining characters (if >4) are to be removed
                                            //					 --  after 4 digits. So given 1.299999999 => 1.299
                                            //					 --
                                            //					 --  Allows a 20 character string
        }


        #endregion
    }
}
