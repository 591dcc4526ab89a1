/*
 * Generates an 11-character unlock passcode for one scale on an instrument, stores the unlock, and
 * prints entry instructions; a second handler shows which scales an instrument already has
 * unlocked. Generation checks the serial number and PO, seeds the two shared rotor fields from a
 * random two-digit number, and enciphers the serial number followed by a three-digit scale code.
 * Both handlers decode the instrument's Scales0/Scales1 pair into a '0'/'1' array with
 * LoadScaleArray. The generator sets the chosen scale's bit in that array, packs it back with
 * PrepareScaleSave, and saves it. The lookup handler keeps the loaded record in the
 * _InstrumentConfig field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.EntityFrameworkCore;
using PFXiConfig.Models;
using PFXiConfig.Data;
using Spire.Pdf;
using Spire.Pdf.Graphics;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        private async void btnDiagnosticsScalePasswordGenerate_Click(object sender, EventArgs e)
        {
            //read serial no
            string strSerialNumber = "";
            if (txtDiagnosticsScalePasswordSerialNo.Text.Trim() == "")
                errorProvider1.SetError(txtDiagnosticsScalePasswordSerialNo, "Requires serialno");

            // Accepts exactly six characters that parse as an int, so "012345" passes and searches
            // for serial 12345. Empty text also fails this check and returns here.
            if (txtDiagnosticsScalePasswordSerialNo.Text.Trim().Length != 6 || !int.TryParse(txtDiagnosticsScalePasswordSerialNo.Text.Trim(), out int intSerialNumber))
            {
                errorProvider1.SetError(txtDiagnosticsScalePasswordSerialNo, "Serial number must be 6 numbers long");
                return;
            }
            strSerialNumber = txtDiagnosticsScalePasswordSerialNo.Text.Trim();
            // if instrument doesn't exist then show error message
            using var context = new Portal_dbContext();
            // Takes the first matching config. The same context later saves the update, so the
            // change tracker already holds this entity.
            var instrumentConfig = await context.InstrumentConfigs.Where(e => e.SerialNo == intSerialNumber).FirstOrDefaultAsync();
            if (instrumentConfig == null)
            {
                errorProvider1.SetError(txtDiagnosticsScalePasswordSerialNo, "Instruments doesn't exist");
                return;
            }

            //read PO
            if (txtDiagnosticsScalePasswordPO.Text.Trim() == "")
            {
                errorProvider1.SetError(txtDiagnosticsScalePasswordPO, "Requires PO");
                return;
            }
            //generate code sting 
            m_sRotor1.SetKey(TRotor.DEFAULT_ROTOR);
            m_sRotor2.SetKey(TRotor.DEFAULT_ROTOR);

            Random r = new Random();
            // Next(0, 100) yields 0 to 99, and "00" formatting keeps two characters, so 7 becomes
            // "07". That sets rotor 1 to position 0 and rotor 2 to position 7.
            int randomInt = r.Next(0, 100);
            string randomString = randomInt.ToString("00");
            txtDiagnosticsScalePasswordRandomNo.Text = randomString;
            char[] key = randomString.ToCharArray();
            m_sRotor1.SetRotorPosition((int)Char.GetNumericValue(key[0]));
            m_sRotor2.SetRotorPosition((int)Char.GetNumericValue(key[1]));

            //read scale
            int scale = (int)cmbDiagnosticsScalePasscodeScale.SelectedValue;
            // Nine characters are enciphered: six serial characters plus the scale value padded to
            // three, e.g. "123456" with scale 5 gives "123456005".
            char[] sn = (strSerialNumber + scale.ToString("000")).ToCharArray();
            char[] coded = new char[sn.Length];
            for (int i = 0; i < sn.Length; i++)
            {
                // Each character passes through rotor 1 and then rotor 2. Both rotors step after
                // every character, so repeated input characters need not encode alike.
                coded[i] = m_sRotor2.GetCypher(m_sRotor1.GetCypher(sn[i]));
                m_sRotor1.RotateCypher();
                m_sRotor2.RotateCypher();
            }

            // The plain random prefix lets the receiving side set the same rotor positions. Two
            // plus nine gives the 11 characters named in the printed instructions.
            string strCoded = randomString + new string(coded);
            txtDiagnosticsScalePasscodeCode.Text = strCoded;

            // In this case the code is shown, but nothing is saved and no printout is made.
            if (instrumentConfig.Scales0 == 0 && instrumentConfig.Scales1 == 0)
            {
                //already unlocked full functionality of scale
            }
            else
            {
                // One bit per scale position; the list leaves out the type's unsupported scales,
                // so each item is looked up by its own position.
                char[] scaleValues = LoadScaleArray((uint)instrumentConfig.Scales0, (uint)instrumentConfig.Scales1, await context.Scales.CountAsync());

                List<SelectedScales> selectedScales = new List<SelectedScales>();
                bool unlocked = false;

                for (int i = 0; i < this.cmbDiagnosticsScalePasscodeScale.Items.Count; i++)
                {
                    string ScaleName = ((dynamic)cmbDiagnosticsScalePasscodeScale.Items[i]).Descriptor;
                    SelectedScales aSelectedScales = new SelectedScales();
                    aSelectedScales.ScaleName = ScaleName;
                    // Each item's Idposition selects its character in the array, which is turned
                    // into a bool through its int value ('1' gives true).
                    aSelectedScales.Selected = Convert.ToBoolean(Convert.ToInt32(scaleValues[(int)((dynamic)cmbDiagnosticsScalePasscodeScale.Items[i]).Idposition].ToString()));
                    // Matching is by display text, so only the item shown in the combo box decides
                    // the message and the unlocked flag.
                    if (ScaleName == cmbDiagnosticsScalePasscodeScale.Text)
                    {
                        if (aSelectedScales.Selected)
                        {
                            lblDiagnosticsScalePasscodeMessage.Text = "This scale is already unlocked - Generating a new code";
                            unlocked = true;
                        }
                        else
                        {
                            lblDiagnosticsScalePasscodeMessage.Text = "Code generated successfully";
                            aSelectedScales.Selected = true;
                            // The bit is set at the index of the selected value, which is also the
                            // number enciphered into the code.
                            scaleValues[scale] = '1';
                        }
                    }
                    selectedScales.Add(aSelectedScales);
                }

                string selectedValue = new string(scaleValues);
                // PrepareScaleSave turns the '0'/'1' string back into the two stored values,
                // command0 and command1.
                var scales = PrepareScaleSave(selectedValue);

                // For a scale that is already unlocked, the database is left unchanged and no
                // upgrade row is added, but the code is still printed.
                if (!unlocked)
                {
                    instrumentConfig.Scales0 = scales.command0;
                    instrumentConfig.Scales1 = scales.command1;

                    context.InstrumentConfigs.Update(instrumentConfig);
                    // Records who generated which passcode for which serial number, PO and scale,
                    // using local time.
                    Upgrade newupgrade = new Upgrade();
                    newupgrade.GeneratedBy = Program._User.Username;
                    newupgrade.Passcode = strCoded;
                    newupgrade.Po = txtDiagnosticsScalePasswordPO.Text;
                    newupgrade.Scale = cmbDiagnosticsScalePasscodeScale.Text;
                    newupgrade.SerialNo = txtDiagnosticsScalePasswordSerialNo.Text.Trim();
                    newupgrade.Created = DateTime.Now;
                    await context.Upgrades.AddAsync(newupgrade);

                    // One save commits the config update and the new upgrade row together.
                    await context.SaveChangesAsync();
                }
                
                // A one-page PDF is built with a centred header at y 40 and the instruction text
                // from y 300.
                PdfDocument document = new PdfDocument();
                PdfPageBase page = document.Pages.Add();

                PdfFont headerFont = new PdfFont(PdfFontFamily.Helvetica, 24f, PdfFontStyle.Underline);
                PdfFont ContentFont = new PdfFont(PdfFontFamily.Helvetica, 24f);
                PdfSolidBrush blueBrush = new PdfSolidBrush(Color.DeepSkyBlue);

                PdfStringFormat center = new PdfStringFormat(PdfTextAlignment.Center, PdfVerticalAlignment.Middle);
                PdfStringFormat left = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);

                page.Canvas.DrawString("Allarel PFXi\n", headerFont, blueBrush, page.Canvas.ClientSize.Width / 2, 40, center);

                // Content to put on the form print out
                String printText = "\tInstructions for entering the Scale Code\n\n";
                printText += "\tSerial Number: " + txtDiagnosticsScalePasswordSerialNo.Text.Trim() + "\n";
                printText += "\tScale:\t\t\t\t" + cmbDiagnosticsScalePasscodeScale.Text + "\n";
                printText += "\tCode:\t\t\t\t" + strCoded + "\n\n\n";
                printText += "\t1. Press [Menu]\n";
                printText += "\t2. Press [Func] and enter [3] [2] [1]\n";
                printText += "\t3. Press [CR]\n";
                printText += "\t4. Press [CR]\n";
                printText += "\t5. Enter the 11 digit code\n";
                printText += "\t6. Press [CR]\n\n";
                printText += "\tTurn the instrument off, wait five seconds and then turn it back on again\n";
                printText += "\tto make the scale change take effect.";
                
                page.Canvas.DrawString(printText, ContentFont, blueBrush, 0, 300, left);

                /* Opening print dialog */
                using PrintDialog PrintDiag = new PrintDialog();
                PrintDiag.AllowPrintToFile = true;
                PrintDiag.AllowSomePages = true;
                PrintDiag.PrinterSettings.MinimumPage = 1;

                // The allowed page range runs from 1 to the document's page count, which is 1
                // here.
                PrintDiag.PrinterSettings.MaximumPage = document.Pages.Count;
                PrintDiag.PrinterSettings.FromPage = 1;
                PrintDiag.PrinterSettings.ToPage = document.Pages.Count;

                // Printing happens only when the dialog is confirmed, and the document is closed
                // either way.
                if (PrintDiag.ShowDialog() == DialogResult.OK)
                {
                    document.PrintSettings.PrinterName = PrintDiag.PrinterSettings.PrinterName;
                    document.Print();
                }
                document.Close();
            }
        }

        private async void btnDiagnosticsUnlockScales_Click(object sender, EventArgs e)
        {
            // Clears any earlier error first, because the later checks only set a message when
            // they fail.
            errorProvider1.SetError(txtDiagnosticsUpgradeSerialNumber, "");
            // Unlike the generator, any int is accepted here, with no six-digit length check.
            if (!int.TryParse(txtDiagnosticsUpgradeSerialNumber.Text.Trim(), out int intSerialNumber))
            {
                errorProvider1.SetError(txtDiagnosticsUpgradeSerialNumber, "Need a valid number");
                return;
            }
            using var context = new Portal_dbContext();
            // The result is kept in the form-level _InstrumentConfig field rather than a local, so
            // it stays available after this handler ends. A null result leaves the checklist
            // unchanged.
            _InstrumentConfig = await context.InstrumentConfigs.Where(e => e.SerialNo == intSerialNumber).FirstOrDefaultAsync();

            if (_InstrumentConfig != null)
            {
                if (_InstrumentConfig.Scales0 == 0 && _InstrumentConfig.Scales1 == 0)
                {
                    //already unlocked full functionality of scale
                }
                else
                {
                    // The checklist's item count sets how many positions are decoded, so the array
                    // lines up with the items.
                    char[] scaleValues = LoadScaleArray((uint)_InstrumentConfig.Scales0, (uint)_InstrumentConfig.Scales1, chlbDiagnosticsUpgradeScales.Items.Count);

                    for (int i = 0; i < chlbDiagnosticsUpgradeScales.Items.Count; i++)
                    {
                        // Items are matched to bits by list index i, not by an Idposition value,
                        // so the checklist order must follow the bit positions.
                        chlbDiagnosticsUpgradeScales.SetItemChecked(i, Convert.ToBoolean(Convert.ToInt32(scaleValues[i].ToString())));
                    }
                }
            }
        }

    }
}
