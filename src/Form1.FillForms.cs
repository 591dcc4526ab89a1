/*
 * Populates the form's controls from the portal database through Entity Framework Core. Each
 * method first clears the error-provider message on its main control and opens its own short-lived
 * Portal_dbContext. It then awaits its queries and writes the results into text boxes, check boxes
 * and list controls. FillDiagnosticScales maps a per-type character string onto a checked list,
 * ImportFile loads a configuration by serial number and binds the matching instrument types to a
 * combo box, and FillInstrumentConfig shows a given configuration on the main fields.
 */
using Microsoft.EntityFrameworkCore;
using PFXiConfig.Data;
using static PFXiConfig.Defines;
using PFXiConfig.Models;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        async Task FillDiagnosticScales(int intInstrumentType)
        {
            errorProvider1.SetError(chlbDiagnosticsUpgradeScales, "");

            using var _PortalDBContext = new Portal_dbContext();

            // Scales are ordered by Idposition so that list item i lines up with character i of
            // the instrument type's ColourScales string.
            var arrPosition = await _PortalDBContext.Scales
                                  .OrderBy(e => e.Idposition)
                                  .Select(e => new { e.Idposition, e.Descriptor })
                                  .ToArrayAsync();

            var instrumentType = await _PortalDBContext.InstrumentTypes
                        .Where(e => e.RemoteId == intInstrumentType)
                        .Select(e => new { e.ColourScales, e.Description })
                        .FirstOrDefaultAsync();

            // The string is lowercased, so 'D' and 'B' match too; for example "dBx" makes the
            // first three scales checked, indeterminate and unchecked.
            var carColourScales = instrumentType.ColourScales.ToLower().ToCharArray();

            // Clearing first stops repeated calls from appending duplicate items.
            this.chlbDiagnosticsUpgradeScales.Items.Clear();

            for (int i = 0; i < arrPosition.Count(); i++)
            {
                this.chlbDiagnosticsUpgradeScales.Items.Add(arrPosition[i].Descriptor);

                if (carColourScales[i] == 'd')
                {
                    this.chlbDiagnosticsUpgradeScales.SetItemChecked(i, true);
                    this.chlbDiagnosticsUpgradeScales.SetItemCheckState(i, CheckState.Checked);
                }
                else if (carColourScales[i] == 'b')
                {
                    this.chlbDiagnosticsUpgradeScales.SetItemCheckState(i, CheckState.Indeterminate);
                }
                else
                {
                    this.chlbDiagnosticsUpgradeScales.SetItemChecked(i, false);
                    this.chlbDiagnosticsUpgradeScales.SetItemCheckState(i, CheckState.Unchecked);
                }
            }
        }
        async Task ImportFile(int? SerialNumber)
        {
            errorProvider1.SetError(this.btnDiagnosticsImportFile, "");
            // A null serial number leaves every field unchanged and only clears the error.
            if (SerialNumber != null)
            {
                using var _PortalDBContext = new Portal_dbContext();
                var RemoteInstrumentConfig = await _PortalDBContext.InstrumentConfigs.Where(e => e.SerialNo == SerialNumber).FirstOrDefaultAsync();

                if (RemoteInstrumentConfig != null)
                {
                    this.txtDiagnosticsUpgradeSerialNumber.Text = RemoteInstrumentConfig.SerialNo.ToString();
                    this.txtDiagnosticsUpgradeDescription.Text = RemoteInstrumentConfig.Description;
                    this.txtDiagnosticsUpgradeCurrentType.Text = RemoteInstrumentConfig.InstType.ToString();
                    this.txtDiagnosticsUpgradeFilterWheel.Text = RemoteInstrumentConfig.FilterWheel.ToString();                     
                    // The MAC is shown as the MAC_Company_No prefix followed by the MAC802DOT3
                    // text of the stored address.
                    this.txtDiagnosticsUpgradeMAC.Text = $"{MAC_Company_No}{MAC802DOT3((ulong)RemoteInstrumentConfig.Macaddress)}";
                    this.ckbDiagnosticsUpgradeDemo.Checked = RemoteInstrumentConfig.DemoInst;
                    this.ckbDiagnosticsUpgradeHeated.Checked = RemoteInstrumentConfig.HeaterFitted;

                    await CheckDiagnosticsUpgradeFilterWheel(RemoteInstrumentConfig.FilterWheel);

                    // The wheel type of the configured filter wheel decides which instrument types
                    // are offered. FirstOrDefaultAsync returns the default value when no wheel
                    // matches.
                    var intWheelType = await _PortalDBContext.FilterWheels
                         .Where(e => e.WheelId == RemoteInstrumentConfig.FilterWheel)
                         .Select(e => e.WheelType)
                         .FirstOrDefaultAsync();
                    
                    var TypeQuery = _PortalDBContext.InstrumentTypes
                                            .Where(e => e.Category == intWheelType && e.RemoteId < 23)
                                            .Select(e => new { instrumentType = e.RemoteId, e.Description });

                    var lstInstrumentType = await TypeQuery.ToListAsync();

                    // DisplayMember and ValueMember name properties of the anonymous type. They
                    // are set before DataSource so that the binding uses them.
                    this.cmbDiagnosticsUpgradeRequiredType.DisplayMember = "Description";
                    this.cmbDiagnosticsUpgradeRequiredType.ValueMember = "instrumentType";
                    this.cmbDiagnosticsUpgradeRequiredType.DataSource = lstInstrumentType;
                    // The current type is selected only when the bound list has items.
                    if (this.cmbDiagnosticsUpgradeRequiredType.Items.Count > 0)
                        this.cmbDiagnosticsUpgradeRequiredType.SelectedValue = RemoteInstrumentConfig.InstType;
                }
            }
        }

        async Task FillInstrumentConfig(InstrumentConfig instConfig)
        {
            errorProvider1.SetError(this.txtSerialNumber, "");

            // If instConfig is null this access throws, and the catch flags the serial field and
            // returns before any query runs.
            try
            {
                this.txtSerialNumber.Text = instConfig.SerialNo.ToString();
            }
            catch
            {
                errorProvider1.SetError(this.txtSerialNumber, "Serial No not found");
                return;
            }


            using var _PortalDBContext = new Portal_dbContext();

            var instrumentType = await _PortalDBContext.InstrumentTypes
                    .Where(e => e.RemoteId == instConfig.InstType)
                                .Select(e => new { e.StockCode, e.Description })
                                .FirstOrDefaultAsync();

            this.txtStockCode.Text = instrumentType.StockCode;

            this.cbxDemoModel.Checked = instConfig.DemoInst;
            this.cbxHeaterFitted.Checked = instConfig.HeaterFitted;

            this.txtMAC.Text = $"{MAC_Company_No}{MAC802DOT3((ulong)instConfig.Macaddress)}";
            // FindString does a case-insensitive prefix match and returns -1 when nothing matches,
            // which leaves the combo box with no selection.
            this.cmbInstrumentType.SelectedIndex = this.cmbInstrumentType.FindString(instrumentType.Description);
        }
    }
}
