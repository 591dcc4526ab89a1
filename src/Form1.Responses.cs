/*
 * Turns device response packets into form state: it fills the ADC gain grid, decodes SD card
 * parameters into text boxes, and builds an Excel workbook of reference readings that the user
 * saves through a dialog. Two marshalling helpers convert between structures and raw bytes, and
 * the response handlers rely on the byte-to-structure direction. A separate handler renders a
 * configuration PDF from form fields and opens it. Load starts a repeating status poll, and
 * Dispose stops that timer before disposing the components.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Data;
using ClosedXML.Excel;
using Microsoft.Reporting.WinForms;
using System.Diagnostics;
using System.Drawing;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
	private void GET_ADC_TABLE(PFX_RESPONSE_PACKET sResp)
	{
	    LoadADCGainTable();
	    // Each of the first 16 buffer bytes becomes the text in column 1 of grid rows 0 to 15.
	    for (int i = 0; i < 16; i++)
	    {
		// Byte 255 traces to (0*100+1)/100+1 = 1.01, and byte 0 to (about 100+1)/100+1 = 2.01, so
		// shown values fall between 1.01 and 2.01.
		dgvDiagnosticsADCGain.Rows[i].Cells[1].Value = (((((0.0039215686f * (255 - (int)sResp.ucaBuffer[i])) * 100.0f + 1.0f) / 100.0f) + 1.0f).ToString("0.00"));
	    }
	}

	private void SD_CARD_PARAM(PFX_RESPONSE_PACKET sResp)
	{
	    SD_CARD_PARAMS SDCardParams;
	    // The buffer must hold at least the marshalled size of SD_CARD_PARAMS, or PtrToStructure
	    // reads past it.
	    SDCardParams = (SD_CARD_PARAMS)ByteArrayToStructure(sResp.ucaBuffer, new SD_CARD_PARAMS());
	    txtDiagnosticsCardFreeSpace.Text = SDCardParams.uiFreeSpaceB.ToString();
	    txtDiagnosticsCardSize.Text = SDCardParams.uiCapacityB.ToString();
	}

	private void SaveRefReadButton(PFX_RESPONSE_PACKET sResp)
	{
	    int x;
	    DataTable dt;
	    DataRow drRow;

	    dt = new DataTable();
	    dt.Columns.Add("Dark Ref", typeof(UInt32));
	    dt.Columns.Add("Light Ref", typeof(UInt32));
	    dt.Columns.Add("Filter Reading", typeof(UInt32));
	    dt.Columns.Add("Centre W/L", typeof(double));

	    // x runs 0, 2, …, 30, which makes 16 rows. For x = 6 the dark value comes from bytes
	    // 12-15, light from 76-79, filter from 140-143 and wavelength from 198-199.
	    for (x = 0; x < 32; x += 2)
	    {
		var Dark = new byte[4] { sResp.ucaBuffer[(x * 2) + 0], sResp.ucaBuffer[(x * 2) + 1], sResp.ucaBuffer[(x * 2) + 2], sResp.ucaBuffer[(x * 2) + 3] };

		var Light = new byte[4] { sResp.ucaBuffer[(x * 2) + 64 + 0], sResp.ucaBuffer[(x * 2) + 64 + 1], sResp.ucaBuffer[(x * 2) + 64 + 2], sResp.ucaBuffer[(x * 2) + 64 + 3] };

		var FilterReading = new byte[4] { sResp.ucaBuffer[(x * 2) + 128 + 0], sResp.ucaBuffer[(x * 2) + 128 + 1], sResp.ucaBuffer[(x * 2) + 128 + 2], sResp.ucaBuffer[(x * 2) + 128 + 3] };
		drRow = dt.NewRow();
		// BitConverter reads the bytes in the machine's byte order.
		drRow["Dark Ref"] = BitConverter.ToUInt32(Dark, 0);
		drRow["Light Ref"] = BitConverter.ToUInt32(Light, 0);
		drRow["Filter Reading"] = BitConverter.ToUInt32(FilterReading, 0);
		// The signed 16-bit value is divided by ten, so 5250 becomes 525. Raw values above 32767
		// come out negative.
		drRow["Centre W/L"] = Math.Round((double)(BitConverter.ToInt16(new byte[2] { sResp.ucaBuffer[x + 192 + 0], sResp.ucaBuffer[x + 192 + 1] }, 0) / 10.0f), 2);
		dt.Rows.Add(drRow);
	    }

	    // The workbook is built before the dialog opens and is disposed when the method returns,
	    // including when the user cancels.
	    using var wb = new XLWorkbook();
	    wb.Worksheets.Add(dt, "Results");


	    var saveFileDialog1 = new SaveFileDialog();
	    saveFileDialog1.RestoreDirectory = true;
	    saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
	    saveFileDialog1.Filter = "Excel files|*.xlsx";
	    saveFileDialog1.Title = "Save an Excel File";
	    saveFileDialog1.FileName = "Results.xlsx";

	    if (saveFileDialog1.ShowDialog() != DialogResult.OK)
	    {
		return;
	    }

	    try
	    {
		// A blank file name skips the save with no message.
		if (!string.IsNullOrWhiteSpace(saveFileDialog1.FileName))
		{
		    wb.SaveAs(saveFileDialog1.FileName);
		}
	    }
	    catch (Exception EE)
	    {
		MessageBox.Show("Unable to save file: " + saveFileDialog1.FileName + " : " + EE.Message);
	    }
	}

	/// <summary>
	/// The object is marshalled into a block of unmanaged memory and then copied into a managed
	/// array. If a step throws, the array is returned still holding zeros. When allocation fails,
	/// ptr stays zero, which FreeHGlobal accepts.
	/// </summary>
	internal byte[] StructureToByteArray(object obj)
	{
	    var len = Marshal.SizeOf(obj);
	    var arr = new byte[len];
	    IntPtr ptr = IntPtr.Zero;
	    try
	    {
		ptr = Marshal.AllocHGlobal(len);
		Marshal.StructureToPtr(obj, ptr, false);
		Marshal.Copy(ptr, arr, 0, len);
	    }
	    catch (Exception)
	    {

	    }
	    finally
	    {
		Marshal.FreeHGlobal(ptr);
	    }
	    return arr;
	}

	/// <summary>
	/// The array is pinned so it cannot move while it is copied. The structure argument only
	/// supplies the target type, and bytes must be at least that type's marshalled size.
	/// </summary>
	private object ByteArrayToStructure(byte[] bytes, object structure)
	{
	    GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
	    try
	    {
		structure = Marshal.PtrToStructure(handle.AddrOfPinnedObject(), structure.GetType());
	    }
	    finally
	    {
		handle.Free();
	    }

	    return structure;
	}

	private void DisplayStatus(String status, Color StatusColor)
	{
	    lblStatus.Text = status;
	    lblStatus.ForeColor = StatusColor;
	}

	private void LampStatus(String lamp, Color LampColor)
	{
	    lblLamp.Text = lamp;
	    lblLamp.ForeColor = LampColor;
	    lblDiagnosticsLamp.Text = lamp;
	    lblDiagnosticsLamp.ForeColor = LampColor;
	    // The button caption follows the label text. Only the exact text "Off" offers to turn the
	    // lamp on; any other text offers to turn it off.
	    if (lblDiagnosticsLamp.Text == "Off")
	    {
		btnDiagnosticsLamp.Text = "Turn Lamp On";
	    }
	    else
	    {
		btnDiagnosticsLamp.Text = "Turn Lamp Off";
	    }
	}

	private void btnPrintDetails_Click(object sender, EventArgs e)
	{
	    string reportName;
	    string reportPath;

	    reportName = "ConfigurationReport.rdlc";

	    // The report file is looked up in a Reports folder under the current working directory. If
	    // it is missing, an error is set on the button and nothing is rendered.
	    reportPath = Environment.CurrentDirectory + "\\Reports\\" + reportName;
	    if (!File.Exists(reportPath))
	    {
		errorProvider1.SetError(btnPrintDetails, "Unable to get report path");
		return;
	    }

	    DataTable dt;
	    DataRow dr;

	    dt = new dsInstConfig.dtInstConfigDataTable();

	    dr = dt.NewRow();
	    dr["InstType"] = cmbDiagnosticsUpgradeRequiredType.Text;
	    dr["SerialNumber"] = txtDiagnosticsUpgradeSerialNumber.Text;
	    dr["MAC"] = txtDiagnosticsUpgradeMAC.Text;
	    dr["Date"] = DateTime.Now.ToLongDateString();
	    dr["PurchaseOrder"] = txtDiagnosticsUpgradePO.Text;
	    dr["CreatedBy"] = Program._User.Username;
	    for (int i = 0; i < chlbDiagnosticsUpgradeScales.Items.Count; i++)
	    {
		if (chlbDiagnosticsUpgradeScales.GetItemCheckState(i) == CheckState.Checked)
		{
		    // The column starts as DBNull, which stringifies as empty, so each checked scale is
		    // appended followed by a line break.
		    dr["ConfiguredScales"] = dr["ConfiguredScales"]?.ToString() + chlbDiagnosticsUpgradeScales.Items[i].ToString() + "<br>";
		}
	    }
	    // A header line is written first, then each filter-wheel row adds its nominal and actual
	    // values, padded with non-breaking spaces.
	    dr["WheelWavelengths"] = "<b>Nominal</b> <b>Actual</b><br>";
	    for (int i = 0; i < this.dgvDiagnosticsFilterwheel.Rows.Count; ++i)
	    {
		dr["WheelWavelengths"] = dr["WheelWavelengths"]?.ToString() + "&nbsp;&nbsp;&nbsp;&nbsp;" + dgvDiagnosticsFilterwheel.Rows[i].Cells[0].Value.ToString() + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + dgvDiagnosticsFilterwheel.Rows[i].Cells[1].Value.ToString() + "<br>";
	    }

	    dt.Rows.Add(dr);

	    LocalReport report = new LocalReport();
	    report.ReportPath = reportPath;
	    ReportDataSource reportdatasource = new ReportDataSource();
	    reportdatasource.Name = "InstConfig";
	    reportdatasource.Value = dt;
	    report.DataSources.Add(reportdatasource);
	    byte[] pdf = report.Render("PDF");

	    // The PDF is written to local application data, named by the serial number text, and
	    // FileMode.Create overwrites any earlier file with that name.
	    String OutputReport = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + txtDiagnosticsUpgradeSerialNumber.Text + "_ConfigurationReport.PDF";
	    try
	    {
		using (FileStream fs = new FileStream(OutputReport, FileMode.Create, FileAccess.ReadWrite))
		{
		    fs.Write(pdf, 0, pdf.Length);
		}
	    }
	    catch (Exception EE)
	    {
		MessageBox.Show("Unable to create file: " + OutputReport + " : " + EE.ToString());
	    }

	    try
	    {
		// Mono opens a document only through the desktop's opener, not by shell execute.
		var proc = new Process
		{
		    StartInfo = Environment.OSVersion.Platform == PlatformID.Unix
			? new ProcessStartInfo("xdg-open", "\"" + OutputReport.Replace('\\', '/') + "\"") { UseShellExecute = false }
			: new ProcessStartInfo(OutputReport)
		    {
			UseShellExecute = true
		    }
		};
		proc.Start();
	    }
	    catch (Exception ER)
	    {
		MessageBox.Show("Unable display file: " + ER.ToString());
	    }
	}

	private void GetEEPROMData(PFX_RESPONSE_PACKET sResp)
	{
	    FACTORY_EEPROM Eeprom;

	    // The buffer must be at least the marshalled size of FACTORY_EEPROM.
	    Eeprom = ((FACTORY_EEPROM)ByteArrayToStructure(sResp.ucaBuffer, new FACTORY_EEPROM()));
	    for (int i = 0; i < Eeprom.waCentreWavelengths.Count(); i++)
	    {

	    }

	    for (int i = 0; i < Eeprom.ucaSelectedScalesIndex.Count(); i++)
	    {

	    }

	    for (int i = 0; i < 4; i++)
	    {

	    }
	}

	private void Form1_Load(object sender, EventArgs e)
	{
	    CheckHID();
	    // A poll still running when the window closes finds the timer disposed; that poll just ends.
	    tmrStatus = new System.Threading.Timer(async _ => { try { await GetStatusAsync(); } catch (ObjectDisposedException) { } }, null, Timeout.Infinite, Timeout.Infinite);
	    // The first poll fires after intStatusPeriod milliseconds and then repeats at that same
	    // interval.
	    tmrStatus.Change(intStatusPeriod, intStatusPeriod);
	}

	protected override void Dispose(bool disposing)
	{
	    // The status timer is disposed before base.Dispose tears down the controls that the polls
	    // update.
	    tmrStatus?.Dispose();
	    if (disposing && components != null)
	    {
		components.Dispose();
	    }
	    base.Dispose(disposing);
	}
    }
}
