/*
 * Two button handlers save records through a new Portal_dbContext created for each click, and they
 * report problems through errorProvider1. Creating an instrument checks that a type is selected,
 * takes the highest stored Macaddress plus one, fills fixed starting values, inserts the record
 * and reloads the form from it. Updating a filter wheel checks the ID and type, then compares each
 * grid row's measured value with its reference. Only when no row is outside ±2.0 and the wheel
 * exists does it write the measured values, times ten, into the wheel's properties by position,
 * save them and clear the form.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;

using PFXiConfig.Data;
using PFXiConfig.Models;


namespace PFXiConfig
{
    public partial class Form1
    {
        private async void btnNewInstrument_ClickAsync(object sender, EventArgs e)
        {
            // All three markers are cleared first, so messages from an earlier click don't stay on
            // screen after this attempt.
            errorProvider1.SetError(this.txtSerialNumber, "");
            errorProvider1.SetError(this.cmbInstrumentType, "");
            errorProvider1.SetError(this.btnNewInstrument, "");

            // The selected item is read through dynamic, so its members are resolved only at run
            // time; an empty instrumentType means no real type was chosen.
            if (((dynamic)cmbInstrumentType.SelectedItem).instrumentType == "")
            {
                errorProvider1.SetError(this.cmbInstrumentType, "Instrument type required");
            }
            else
            {
                using Portal_dbContext Portal_db = new Portal_dbContext();
                // The cast to int? makes MaxAsync return null on an empty table instead of
                // throwing, and that null is reported as a failure below.
                int? maxMacaddress = await Portal_db.InstrumentConfigs.MaxAsync(e => (int?)e.Macaddress);

                if (maxMacaddress == null)
                {
                    errorProvider1.SetError(this.btnNewInstrument, "Unable to get next MACAddress");
                }
                else
                {

                    this._InstrumentConfig = new InstrumentConfig();
                    // instrumentType is a string, so int.Parse throws if it isn't numeric.
                    this._InstrumentConfig.InstType = int.Parse(((dynamic)cmbInstrumentType.SelectedItem).instrumentType);
                    this._InstrumentConfig.Description = ((dynamic)cmbInstrumentType.SelectedItem).Description;
                    // The stock code comes from the InstrumentType whose RemoteId equals InstType;
                    // with no match, FirstOrDefault leaves it null.
                    this._InstrumentConfig.StockCode = Portal_db.InstrumentTypes.Where(t => t.RemoteId == this._InstrumentConfig.InstType).Select(t => t.StockCode).FirstOrDefault();
                    // For example, if the highest stored Macaddress is 1041, the new instrument
                    // gets 1042.
                    this._InstrumentConfig.Macaddress = maxMacaddress.Value + 1;
                    this._InstrumentConfig.Illuminant = 2;
                    this._InstrumentConfig.Observer = 0;
                    this._InstrumentConfig.CellPathIndex = 5;
                    this._InstrumentConfig.UserPathLen = 0;
                    this._InstrumentConfig.UserId = 0;
                    this._InstrumentConfig.SampleId = 0;
                    this._InstrumentConfig.AveragingMethod = 0;
                    this._InstrumentConfig.LoggingTarget = 0;

                    await Portal_db.InstrumentConfigs.AddAsync(this._InstrumentConfig);
                    // SaveChangesAsync returns the number of rows written, so anything below one
                    // means the insert didn't happen.
                    int num = await Portal_db.SaveChangesAsync();
                    if (num < 1)
                    {
                        errorProvider1.SetError(this.btnNewInstrument, "New Instrument failed");
                    }
                    else
                    {
                        this.FillInstConfigForm(this._InstrumentConfig);
                    }
                }
            }
        }

        private async void btnUpdateFilterWheel_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtFilterWheelID.Text.Trim()))
            {
                errorProvider1.SetError(txtFilterWheelID, "No filter wheel ID");
            }
            else
            {
                if (string.IsNullOrEmpty(cmbFilterWheelType.Text.Trim()))
                {
                    errorProvider1.SetError(cmbFilterWheelType, "No type selected");
                }
                else if (!int.TryParse(txtFilterWheelID.Text.Trim(), out int intWheelId))
                {
                    errorProvider1.SetError(txtFilterWheelID, "Need a valid number");
                }
                else
                {
                    using Portal_dbContext Portal_db = new Portal_dbContext();

                    // A missing wheel gives null here; this is checked only after the grid has
                    // been validated, so row errors still appear for an unknown ID.
                    FilterWheel filterWheel = await Portal_db.FilterWheels
                           .Where(e => e.WheelId == intWheelId).FirstOrDefaultAsync();

                    int numberOfFilters = 0;
                    // Any value other than "0" to "3" leaves numberOfFilters at 0, so no rows are
                    // checked and no filter properties are written.
                    switch (((dynamic)cmbFilterWheelType.SelectedItem).Value as string)
                    {
                        case "0":
                            numberOfFilters = 16;
                            break;
                        case "1":
                            numberOfFilters = 9;
                            break;
                        case "2":
                            // Type "2" is refused only when the stored wheel already has WheelType
                            // 4; otherwise it gets 10 filters.
                            if (filterWheel?.WheelType == 4)
                            {
                                errorProvider1.SetError(cmbFilterWheelType, "We are unable to produce Klett filte rwheels any more");
                                return;
                            }
                            else
                            {
                                numberOfFilters = 10;
                            }
                            break;//klett filter
                        case "3":
                            numberOfFilters = 11;
                            break;
                        case "4":
                            numberOfFilters = 0;
                            break;
                    }
                    bool isError = false;
                    double measured = -1.0;
                    double reference = -1.0;
                    for (int i = 0; i < numberOfFilters; i++)
                    {
                        try
                        {
                            // Column 1 holds the measured value and column 0 the reference; an
                            // empty cell makes Value null, which throws and is caught below.
                            if (!double.TryParse(dataGridView1[1, i].Value.ToString(), out measured))
                            {
                                dataGridView1[1, i].ErrorText = "Not a Value";
                                isError = true;
                                continue;
                            }
                            if (!double.TryParse(dataGridView1[0, i].Value.ToString(), out reference))
                            {
                                dataGridView1[0, i].ErrorText = "Not a Value";
                                isError = true;
                                continue;
                            }
                        }
                        catch
                        {
                            dataGridView1[1, i].ErrorText = "Not a Value";
                            isError = true;
                            continue;
                        }
                        // A value exactly two from the reference passes; for reference 50.0, 48.0
                        // to 52.0 is accepted and 47.9 is marked too low.
                        if (measured < reference - 2.0)
                        {
                            dataGridView1[1, i].ErrorText = "Value to low";
                            isError = true;
                        }
                        if (measured > reference + 2.0)
                        {
                            dataGridView1[1, i].ErrorText = "Value to high";
                            isError = true;
                        }
                    }
                    if (!isError)
                    {
                        if (filterWheel is null)
                        {
                            errorProvider1.SetError(txtFilterWheelID, "Wheel not found");
                        }
                        else
                        {
                            filterWheel.WheelType = int.Parse(((dynamic)cmbFilterWheelType.SelectedItem).Value);

                            var properties = typeof(FilterWheel).GetProperties();

                            // Filter i is written to the property at position i + 2 in the list
                            // GetProperties returns, so the first two properties are skipped.
                            for (int i = 2; i < numberOfFilters + 2; i++)
                            {
                                // The value is multiplied by ten and the int cast drops the
                                // fraction, so 52.37 is stored as 523.
                                properties[i].SetValue(filterWheel, (int)(double.Parse(dataGridView1[1, i - 2].Value.ToString()) * 10.0));
                            }
                            filterWheel.Archive = chkArchive.Checked;

                            // Update marks every property of the wheel as modified, not just the
                            // ones changed above.
                            Portal_db.Update(filterWheel);
                            await Portal_db.SaveChangesAsync();

                            // The form is cleared only after the save has been awaited, so a
                            // failing save leaves the entered values in place.
                            ClearFilterWheelForm();
                        }
                    }
                }
            }
        }
    }
}
