using System.IO;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using PFXiConfig.Data;
using PFXiConfig.Models;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        #region Menu

        private void btnFilterWheel_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tbCreateFilterWheel;
            LoadFilterWheelForm();
            LoadInstrumentTypes();
        }

        private void btnCreateInstrument_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tbInstBase;
            InitInstrumentType();
        }

        private void btnDiagnosticTools_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tbDiagnostics;
        }

        private void btnUsers_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tbUser;
        }

        private void btnMainMenu_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tbMenu;
        }

        private void btnProgramMainMenu_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tbMenu;
        }

        private void btnDiagnosticsMainMenu_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tbMenu;
        }

        private void btnFilterWheelExit_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tbMenu;
        }

        #endregion

        #region Users

        private async void txtUsername_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                await ShowUserRole();
            }
        }

        private async void txtUsername_Leave(object sender, EventArgs e)
        {
            await ShowUserRole();
        }

        // An existing user's role is shown on the radio buttons.
        private async Task ShowUserRole()
        {
            UserPassword userModel = await new Portal_dbContext().UserPasswords.Where(e => e.Username == txtUsername.Text.Trim()).FirstOrDefaultAsync();
            if (userModel == null)
            {
                return;
            }
            rbUnauthorised.Checked = userModel.Role == (int)Roles.Unathorised;
            rbUser.Checked = userModel.Role == (int)Roles.User;
            rbServiceAgent.Checked = userModel.Role == (int)Roles.ServiceAgent;
            rbTelrilixUser.Checked = userModel.Role == (int)Roles.TelrilixUser;
            rbTelrilixManufacture.Checked = userModel.Role == (int)Roles.TintManufacture;
            rbAdministrator.Checked = userModel.Role == (int)Roles.Administrator;
        }

        // Typing clears the box's error and the last message; the boxes emptied after a save keep it.
        private void txtUsername_TextChanged(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtUsername, "");
            if (txtUsername.Text != "")
            {
                lblUserMessage.Text = "";
            }
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtPassword, "");
            if (txtPassword.Text != "")
            {
                lblUserMessage.Text = "";
            }
        }

        private void txtConfirmPassword_TextChanged(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtConfirmPassword, "");
            if (txtConfirmPassword.Text != "")
            {
                lblUserMessage.Text = "";
            }
        }

        #endregion

        #region Filter wheels

        private async void btnNewFilterWheelNo_Click(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtFilterWheelID, "");
            Portal_dbContext Portal_db = new Portal_dbContext();
            FilterWheel filterWheel = new FilterWheel();
            filterWheel.WheelType = int.Parse(((dynamic)cmbFilterWheelType.SelectedItem).Value);
            await Portal_db.FilterWheels.AddAsync(filterWheel);
            if (await Portal_db.SaveChangesAsync() < 1)
            {
                errorProvider1.SetError(txtFilterWheelID, "New filter wheel failed");
                return;
            }
            txtFilterWheelID.Text = filterWheel.WheelId.ToString();
        }

        private void txtFilterWheelID_TextChanged(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtFilterWheelID, "");
        }

        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 1 || e.RowIndex < 0)
            {
                return;
            }
            DataGridViewCell cell = dataGridView1[e.ColumnIndex, e.RowIndex];
            string strValue = cell.EditedFormattedValue?.ToString() ?? "";
            cell.ErrorText = (strValue == "" || double.TryParse(strValue, out _)) ? "" : "Not a Value";
        }

        #endregion

        #region Instrument base, filter wheel and scales

        private void txtSerialNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        // Leaving the box loads only a serial typed since the last load.
        private void txtSerialNumber_Leave(object sender, EventArgs e)
        {
            if (txtSerialNumber.Modified)
            {
                btnGetInstrument_Click(sender, e);
            }
        }

        // The lookup is synchronous so that a type chosen while an instrument loads writes its
        // stock code before the loaded configuration's own code.
        private void cmbInstrumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbInstrumentType.SelectedIndex < 0 || !(cmbInstrumentType.SelectedValue is string strType))
            {
                return;
            }
            int intType = int.Parse(strType);
            InstrumentType instrumentType = new Portal_dbContext().InstrumentTypes.Where(i => i.RemoteId == intType).FirstOrDefault();
            if (instrumentType != null)
            {
                txtStockCode.Text = instrumentType.StockCode;
                if (_InstrumentConfig != null)
                {
                    _InstrumentConfig.Description = instrumentType.Description;
                }
            }
        }

        private void btnBaseNext_Click(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtSerialNumber, "");
            if (_InstrumentConfig == null)
            {
                errorProvider1.SetError(txtSerialNumber, "Serial No not found");
                return;
            }
            _InstrumentConfig.InstType = int.Parse(cmbInstrumentType.SelectedValue.ToString());
            _InstrumentConfig.Description = cmbInstrumentType.Text;
            _InstrumentConfig.StockCode = txtStockCode.Text.Trim();
            _InstrumentConfig.DemoInst = cbxDemoModel.Checked;
            _InstrumentConfig.HeaterFitted = cbxHeaterFitted.Checked;
            tabMain.SelectedTab = tbFilterWheel;
            InitFilterWheel();
        }

        private async void btnFilterWheelNext_Click(object sender, EventArgs e)
        {
            _InstrumentConfig.FilterWheel = cmbFilterWheel.Text == "" ? 0 : int.Parse(cmbFilterWheel.Text);
            tabMain.SelectedTab = tbScales;
            await InitScales();
        }

        private void btnFilterWheelBack_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tbInstBase;
        }

        private async void btnResetColourScales_Click(object sender, EventArgs e)
        {
            await InitScales();
        }

        private async void btnCurrentColourScales_Click(object sender, EventArgs e)
        {
            await LoadColourScales();
        }

        private void btnClearColourScales_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < chlbScales.Items.Count; i++)
            {
                if (chlbScales.GetItemCheckState(i) == CheckState.Checked)
                {
                    chlbScales.SetItemCheckState(i, CheckState.Unchecked);
                }
            }
        }

        // A grey scale is not available for this type, so the user cannot tick it.
        private void chlbScales_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!blnIgnoreCustomeScales && e.CurrentValue == CheckState.Indeterminate)
            {
                e.NewValue = CheckState.Indeterminate;
            }
        }

        private void chlbScales_SelectedIndexChanged(object sender, EventArgs e)
        {
            errorProvider1.SetError(chlbScales, "");
        }

        private void btnScaleNext_Click(object sender, EventArgs e)
        {
            var scales = PrepareScaleSave(CheckedScales(chlbScales));
            _InstrumentConfig.Scales0 = scales.command0;
            _InstrumentConfig.Scales1 = scales.command1;
            _InstrumentConfig.NumberOfScales = (uint)chlbScales.Items.Count;
            tabMain.SelectedTab = tbProgram;
            LoadProgramForm();
        }

        // One '1' or '0' per scale, scale 0 first, as PrepareScaleSave takes them.
        private static string CheckedScales(CheckedListBox scales)
        {
            string strScales = "";
            for (int i = 0; i < scales.Items.Count; i++)
            {
                strScales += scales.GetItemCheckState(i) == CheckState.Checked ? "1" : "0";
            }
            return strScales;
        }

        private void btnScalesBack_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tbFilterWheel;
        }

        #endregion

        #region Program page

        private async void btnProgramSave_Click(object sender, EventArgs e)
        {
            bool blnSaved;
            try
            {
                blnSaved = await SaveInstrumentConfigAsync();
            }
            catch (Exception)
            {
                blnSaved = false;
            }
            lblProgramResult.Text = blnSaved ? "Saved" : "Save failed";
            lblProgramResult.ForeColor = blnSaved ? Color.Green : Color.Crimson;
        }

        private void btnProgramBack_Click(object sender, EventArgs e)
        {
            tabMain.SelectedTab = tbScales;
        }

        private async void btnProgramInstrument_Click(object sender, EventArgs e)
        {
            lblProgramResult.Text = "";
            if (!HIDDeviceData.State)
            {
                lblProgramResult.Text = "Instrument not connected";
                lblProgramResult.ForeColor = Color.Crimson;
                return;
            }
            DisableProgram(true);
            bool blnSuccess;
            try
            {
                // Each part counts only when the instrument answered that command.
                blnSuccess = await SetInstrumentFactorySettings() && intLastCommandSent == -1
                    && await SetInstrumentUserSettings() && intLastCommandSent == -1
                    && await SetTimeDate() && intLastCommandSent == -1;
                if (blnSuccess)
                {
                    await getEEPROMDataFromInstrument();
                }
            }
            catch (Exception)
            {
                blnSuccess = false;
            }
            DisableProgram(false);
            lblProgramResult.Text = blnSuccess ? "Instrument programmed" : "Programming failed";
            lblProgramResult.ForeColor = blnSuccess ? Color.Green : Color.Crimson;
        }

        private void txtProgram_HeaterTargetTemp_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void txtProgram_NoMeasuresToAvg_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void txtProgram_UserPathLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            string strSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar)
                && !(e.KeyChar.ToString() == strSeparator && !txtProgram_UserPathLength.Text.Contains(strSeparator));
        }

        private void txtProgram_AvgInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != ':';
        }

        private void txtProgram_AvgInterval_TextChanged(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtProgram_AvgInterval, "");
        }

        #endregion

        #region Diagnostics

        /// <summary>
        /// Sends one command with an optional payload while the diagnostics controls are disabled.
        /// Returns true when the instrument answered with the same command.
        /// </summary>
        private async Task<bool> SendDiagnosticsCommandAsync(ushort usCommand, byte[] ucaData = null)
        {
            if (!HIDDeviceData.State)
            {
                DisplayStatus("Instrument not connected", Color.Crimson);
                return false;
            }
            DisableDiagnostics(true);
            if (!await WaitForPreviousReadWrite())
            {
                DisplayStatus("Timed out....", Color.Red);
                DisableDiagnostics(false);
                return false;
            }

            PFX_USB_SETTINGS_PACKET sUsbCmd = new PFX_USB_SETTINGS_PACKET();
            sUsbCmd.wCommand = usCommand;
            sUsbCmd.wDataSize = 0;
            sUsbCmd.ucaBuffer = ucaData;

            bool blnSuccess = false;
            if (await SendCommandAsync(sUsbCmd, HIDDeviceData.Device[HIDDeviceData.iDevice]))
            {
                blnSuccess = await CheckResponseAsync(HIDDeviceData.Device[HIDDeviceData.iDevice]) && intLastCommandSent == -1;
            }
            DisableDiagnostics(false);
            return blnSuccess;
        }

        private async void btnDiagnosticsLamp_ClickAsync(object sender, EventArgs e)
        {
            await SendDiagnosticsCommandAsync(lblDiagnosticsLamp.Text == "On" ? PFX_CMD_SET_BACK_LIGHT_OFF : PFX_CMD_SET_BACK_LIGHT_ON);
        }

        private async void btnDiagnosticsHome_Click(object sender, EventArgs e)
        {
            await FilterWheelMovementAsync(btnDiagnosticsHome, PFX_CMD_SET_FW_HOME);
        }

        private async void btnDiagnosticsMoveSteps_Click(object sender, EventArgs e)
        {
            if (StepsEntered(btnDiagnosticsMoveSteps))
                await FilterWheelMovementAsync(btnDiagnosticsMoveSteps, PFX_CMD_SET_FW_STEPS);
        }

        private async void btnDiagnosticsPerformHomes_Click(object sender, EventArgs e)
        {
            if (StepsEntered(btnDiagnosticsPerformHomes))
                await FilterWheelMovementAsync(btnDiagnosticsPerformHomes, PFX_CMD_SET_FW_STEPS_ROTATE);
        }

        private async void btnDiagnosticsGoToFilter_Click(object sender, EventArgs e)
        {
            if (StepsEntered(btnDiagnosticsGoToFilter))
                await FilterWheelMovementAsync(btnDiagnosticsGoToFilter, PFX_CMD_SET_FW_POSITIONING);
        }

        // X of the wheel buttons comes from the steps box, and must be a whole number.
        private bool StepsEntered(Button btn)
        {
            errorProvider1.SetError(btn, "");
            if (!int.TryParse(txtDiagnosticsStepsEdit.Text.Trim(), out _))
            {
                errorProvider1.SetError(btn, "Enter X");
                return false;
            }
            return true;
        }

        private void txtDiagnosticsStepsEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private async void btnDiagnosticsGetADC_Click(object sender, EventArgs e)
        {
            await SendDiagnosticsCommandAsync(PFX_CMD_GET_ADC);
        }

        private void txtDiagnosticsRawADC_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The raw reading comes from the instrument only.
            e.Handled = true;
        }

        private async void btnDiagnosticsGetGainValues_Click(object sender, EventArgs e)
        {
            dgvDiagnosticsADCGain.Visible = true;
            await SendDiagnosticsCommandAsync(PFX_CMD_GET_ADC_TABLE);
        }

        private async void btnAutoSetGain_Click(object sender, EventArgs e)
        {
            dgvDiagnosticsADCGain.Visible = true;
            if (await SendDiagnosticsCommandAsync(PFX_CMD_SET_ZERO_OFFSET_ZERO_LIGHT))
            {
                await SendDiagnosticsCommandAsync(PFX_CMD_GET_ADC_TABLE);
            }
        }

        private async void btnDiagnosticsBackLight_Click(object sender, EventArgs e)
        {
            bool blnOn = btnDiagnosticsBackLight.Text == "Backlight on";
            if (await SendDiagnosticsCommandAsync(PFX_CMD_SET_BACK_LIGHT, new byte[] { Convert.ToByte(blnOn) }))
            {
                btnDiagnosticsBackLight.Text = blnOn ? "Backlight off" : "Backlight on";
            }
        }

        private async void btnDiagnosticsFillScreen_Click(object sender, EventArgs e)
        {
            if (await SendDiagnosticsCommandAsync(PFX_CMD_SET_LCD_TEST_ON))
            {
                btnDiagnosticsReturnScreen.Visible = true;
            }
        }

        private async void btnDiagnosticsReturnScreen_Click(object sender, EventArgs e)
        {
            if (await SendDiagnosticsCommandAsync(PFX_CMD_SET_LCD_TEST_OFF))
            {
                btnDiagnosticsReturnScreen.Visible = false;
            }
        }

        private void tbDiagnosticsMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbDiagnosticsMain.SelectedTab == tbDetector)
            {
                LoadADCGainTable();
            }
            else if (tbDiagnosticsMain.SelectedTab == tbUpgradeFile)
            {
                tbcUpgradeMain.SelectedTab = tpUpgradeFile;
                txtDiagnosticsUpgradeCreatedBy.Text = Program._User.Username;
            }
        }

        private async void btnDiagnosticsSaveRefReadings_Click(object sender, EventArgs e)
        {
            await SendDiagnosticsCommandAsync(PFX_CMD_GET_BASE_TRANSMISSIONS);
        }

        private async void btnDiagnosticsGetMeasurementData_Click(object sender, EventArgs e)
        {
            await SendDiagnosticsCommandAsync(PFX_CMD_GET_MEAS_PARAM);
        }

        #endregion

        #region Upgrade

        private async Task LoadUpgradeInstrument()
        {
            errorProvider1.SetError(txtDiagnosticsUpgradeSerialNumber, "");
            if (!int.TryParse(txtDiagnosticsUpgradeSerialNumber.Text.Trim(), out int intSerialNumber))
            {
                errorProvider1.SetError(txtDiagnosticsUpgradeSerialNumber, "Need a valid number");
                return;
            }
            if (await new Portal_dbContext().InstrumentConfigs.Where(e => e.SerialNo == intSerialNumber).FirstOrDefaultAsync() == null)
            {
                errorProvider1.SetError(txtDiagnosticsUpgradeSerialNumber, "Unable to find this instrument");
                return;
            }
            await ImportFile(intSerialNumber);
            txtDiagnosticsUpgradeCreatedBy.Text = Program._User.Username;
            txtDiagnosticsUpgradeCreatedBy.Visible = true;
            txtDiagnosticsUpgradeNewType_Validated(txtDiagnosticsUpgradeCurrentType, EventArgs.Empty);
            txtDiagnosticsUpgradeSerialNumber.Modified = false;
        }

        private async void txtDiagnosticsUpgradeSerialNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                await LoadUpgradeInstrument();
            }
        }

        // Leaving the box loads a serial typed since the last load, and keeps the choices made for the loaded one.
        private async void txtDiagnosticsUpgradeSerialNumber_Leave(object sender, EventArgs e)
        {
            if (txtDiagnosticsUpgradeSerialNumber.Modified)
            {
                await LoadUpgradeInstrument();
            }
        }

        private async void btnDiagnosticsImportFile_Click(object sender, EventArgs e)
        {
            await LoadUpgradeInstrument();
        }

        private void txtDiagnosticsUpgradeSerialNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void txtDiagnosticsUpgradeSerialNumber_TextChanged(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtDiagnosticsUpgradeSerialNumber, "");
        }

        private void txtDiagnosticsUpgradePO_TextChanged(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtDiagnosticsUpgradePO, "");
        }

        private async void cmbDiagnosticsUpgradeRequiredType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDiagnosticsUpgradeRequiredType.SelectedValue is int intType)
            {
                await FillDiagnosticScales(intType);
            }
        }

        private void btnDiagnosticsUpgradeWL_Click(object sender, EventArgs e)
        {
            tbcUpgradeMain.SelectedTab = tpWaveLengths;
        }

        private async Task CheckUpgradeFilterWheelEntry()
        {
            errorProvider1.SetError(txtDiagnosticsUpgradeFilterWheel, "");
            if (!int.TryParse(txtDiagnosticsUpgradeFilterWheel.Text.Trim(), out int intWheelNo))
            {
                errorProvider1.SetError(txtDiagnosticsUpgradeFilterWheel, "Need a valid number");
                return;
            }
            await CheckDiagnosticsUpgradeFilterWheel(intWheelNo);
        }

        private async void txtDiagnosticsUpgradeFilterWheel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                await CheckUpgradeFilterWheelEntry();
            }
        }

        private async void txtDiagnosticsUpgradeFilterWheel_Leave(object sender, EventArgs e)
        {
            await CheckUpgradeFilterWheelEntry();
        }

        private void txtDiagnosticsUpgradeFilterWheel_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void btnDiagnosticsUpgradeFWDone_Click(object sender, EventArgs e)
        {
            tbcUpgradeMain.SelectedTab = tpUpgradeFile;
        }

        private void btnDiagnosticsUpgradeScales_Click(object sender, EventArgs e)
        {
            tbcUpgradeMain.SelectedTab = tpScales;
        }

        private async void btnDiagnosticsUpgradeSetDefaultScales_Click(object sender, EventArgs e)
        {
            if (cmbDiagnosticsUpgradeRequiredType.SelectedValue is int intType)
            {
                await FillDiagnosticScales(intType);
            }
        }

        private void chlbDiagnosticsUpgradeScales_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.CurrentValue == CheckState.Indeterminate)
            {
                e.NewValue = CheckState.Indeterminate;
            }
        }

        private void btnDiagnosticsUpgradeScaleDone_Click(object sender, EventArgs e)
        {
            tbcUpgradeMain.SelectedTab = tpUpgradeFile;
        }

        private void btnDiagnosticsUpgradePreview_Click(object sender, EventArgs e)
        {
            string strPreview = "Serial Number : " + txtDiagnosticsUpgradeSerialNumber.Text + "\r\n";
            strPreview += "MAC : " + txtDiagnosticsUpgradeMAC.Text + "\r\n";
            strPreview += "Current Type : " + txtDiagnosticsUpgradeCurrentType.Text + "\r\n";
            strPreview += "Required Type : " + cmbDiagnosticsUpgradeRequiredType.Text + "\r\n";
            strPreview += "Filter Wheel : " + intUpgradeFilterWheel + "\r\n";
            for (int i = 0; i < dgvDiagnosticsFilterwheel.Rows.Count; i++)
            {
                strPreview += "    " + dgvDiagnosticsFilterwheel.Rows[i].Cells[0].Value + "    " + dgvDiagnosticsFilterwheel.Rows[i].Cells[1].Value + "\r\n";
            }
            strPreview += "Scales :\r\n";
            for (int i = 0; i < chlbDiagnosticsUpgradeScales.Items.Count; i++)
            {
                if (chlbDiagnosticsUpgradeScales.GetItemCheckState(i) == CheckState.Checked)
                {
                    strPreview += "    " + chlbDiagnosticsUpgradeScales.Items[i] + "\r\n";
                }
            }
            strPreview += "Purchase Order : " + txtDiagnosticsUpgradePO.Text + "\r\n";
            strPreview += "Created By : " + Program._User.Username + "\r\n";
            txtDiagnosticUpgradePreview.Text = strPreview;
            tbcUpgradeMain.SelectedTab = tpPreview;
        }

        private void btnDiagnosticsUpgradePreviewDone_Click(object sender, EventArgs e)
        {
            tbcUpgradeMain.SelectedTab = tpUpgradeFile;
        }

        // The upgrade as the page shows it: the factory EEPROM fields plus PO and creator.
        private UpgradeFileModel BuildUpgradeFileModel()
        {
            UpgradeFileModel upgrade = new UpgradeFileModel();
            upgrade.uiSerialNo = int.Parse(txtDiagnosticsUpgradeSerialNumber.Text.Trim());
            upgrade.FilterWheel = intUpgradeFilterWheel.ToString();
            upgrade.waCentreWavelengths = new ushort[16];
            for (int i = 0; i < dgvDiagnosticsFilterwheel.Rows.Count && i < 16; i++)
            {
                upgrade.waCentreWavelengths[i] = (ushort)(double.Parse(dgvDiagnosticsFilterwheel.Rows[i].Cells[1].Value.ToString()) * 10);
            }
            upgrade.ucaMACAddress = txtDiagnosticsUpgradeMAC.Text;
            upgrade.ucInstrumentType = (byte)(int)cmbDiagnosticsUpgradeRequiredType.SelectedValue;
            upgrade.ucDemoModel = ckbDiagnosticsUpgradeDemo.Checked;
            upgrade.ucHeaterFitted = ckbDiagnosticsUpgradeHeated.Checked;
            upgrade.sScalesUnlock = new uint[4];
            for (int i = 0; i < chlbDiagnosticsUpgradeScales.Items.Count; i++)
            {
                if (chlbDiagnosticsUpgradeScales.GetItemCheckState(i) == CheckState.Checked)
                {
                    upgrade.sScalesUnlock[i / 32] |= (uint)(1 << (i % 32));
                }
            }
            upgrade.PO = txtDiagnosticsUpgradePO.Text.Trim();
            upgrade.CreatedBy = Program._User.Username;
            return upgrade;
        }

        private async void btnDiagnosticsCreateUpgradeFile_Click(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtDiagnosticsUpgradePO, "");
            if (txtDiagnosticsUpgradePO.Text.Trim() == "")
            {
                errorProvider1.SetError(txtDiagnosticsUpgradePO, "Requires PO");
                return;
            }
            UpgradeFileModel upgrade = BuildUpgradeFileModel();
            string strJson = JsonSerializer.Serialize(upgrade);

            var saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Upgrade files|*.json";
            saveFileDialog1.Title = "Save the Upgrade File";
            saveFileDialog1.FileName = upgrade.uiSerialNo + "_Upgrade.json";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(saveFileDialog1.FileName))
            {
                return;
            }
            File.WriteAllText(saveFileDialog1.FileName, strJson);

            Portal_dbContext context = new Portal_dbContext();
            Upgrade newupgrade = new Upgrade();
            newupgrade.SerialNo = upgrade.uiSerialNo.ToString();
            newupgrade.Po = upgrade.PO;
            newupgrade.GeneratedBy = upgrade.CreatedBy;
            newupgrade.UpgradeJson = strJson;
            newupgrade.Created = DateTime.Now;
            await context.Upgrades.AddAsync(newupgrade);
            await context.SaveChangesAsync();
        }

        private async void btnDiagnosticsUpgradeInstrument_Click(object sender, EventArgs e)
        {
            bool blnSuccess = false;
            try
            {
                UpgradeFileModel upgrade = BuildUpgradeFileModel();
                var scales = PrepareScaleSave(CheckedScales(chlbDiagnosticsUpgradeScales));

                Portal_dbContext context = new Portal_dbContext();
                InstrumentConfig instConfig = await context.InstrumentConfigs.Where(i => i.SerialNo == upgrade.uiSerialNo).FirstOrDefaultAsync();
                instConfig.InstType = upgrade.ucInstrumentType;
                instConfig.Description = cmbDiagnosticsUpgradeRequiredType.Text;
                instConfig.FilterWheel = int.Parse(upgrade.FilterWheel);
                instConfig.Scales0 = scales.command0;
                instConfig.Scales1 = scales.command1;
                context.InstrumentConfigs.Update(instConfig);
                blnSuccess = await context.SaveChangesAsync() > 0 && await SetInstrumentUpgradeSettings(upgrade);
            }
            catch (Exception)
            {
                blnSuccess = false;
            }
            txtDiagnosticUpgradePreview.Text += blnSuccess ? "\r\nInstrument upgraded" : "\r\nUpgrade failed";
        }

        /// <summary>
        /// Sends the upgrade to the connected instrument as its factory EEPROM.
        /// </summary>
        private async Task<bool> SetInstrumentUpgradeSettings(UpgradeFileModel upgrade)
        {
            FACTORY_EEPROM sFact = new FACTORY_EEPROM();
            sFact.uiSerialNo = upgrade.uiSerialNo;
            sFact.waCentreWavelengths = upgrade.waCentreWavelengths;
            sFact.ucaMACAddress = new byte[6];
            string[] substrings = upgrade.ucaMACAddress.Split(':');
            Array.Reverse(substrings);
            for (int i = 0; i < substrings.Length; i++)
            {
                sFact.ucaMACAddress[i] = (byte)Convert.ToInt32(substrings[i], 16);
            }
            sFact.ucInstrumentType = upgrade.ucInstrumentType;
            sFact.ucModelType = upgrade.ucModelType;
            sFact.ucDemoModel = Convert.ToByte(upgrade.ucDemoModel);
            sFact.ucHeaterFitted = Convert.ToByte(upgrade.ucHeaterFitted);
            sFact.sScalesUnlock = new SCALES_LOCK_STAT { uiLock = upgrade.sScalesUnlock };
            sFact.ucaSelectedScalesIndex = new byte[64];
            for (int i = 0; i < chlbDiagnosticsUpgradeScales.Items.Count && i < 64; i++)
            {
                sFact.ucaSelectedScalesIndex[i] = Convert.ToByte(chlbDiagnosticsUpgradeScales.GetItemCheckState(i) == CheckState.Checked);
            }
            return await SendDiagnosticsCommandAsync(PFX_CMD_SET_FACTORY_EEPROM, StructureToByteArray(sFact));
        }

        #endregion

        #region Scale passcode

        private void txtDiagnosticsScalePasswordSerialNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                btnDiagnosticsScalePasswordGetScales_Click(sender, e);
            }
        }

        private void txtDiagnosticsScalePasswordSerialNo_Leave(object sender, EventArgs e)
        {
            btnDiagnosticsScalePasswordGetScales_Click(sender, e);
        }

        private void txtDiagnosticsScalePasswordSerialNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void txtDiagnosticsScalePasswordSerialNo_TextChanged(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtDiagnosticsScalePasswordSerialNo, "");
            lblDiagnosticsScalePasscodeMessage.Text = "";
        }

        private void txtDiagnosticsScalePasswordPO_TextChanged(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtDiagnosticsScalePasswordPO, "");
            lblDiagnosticsScalePasscodeMessage.Text = "";
        }

        private void cmbDiagnosticsScalePasscodeScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDiagnosticsScalePasscodeScale.SelectedValue is int intScale)
            {
                txtDiagnosticsScalePasswordScaleNumber.Text = intScale.ToString("000");
            }
        }

        #endregion
    }
}
