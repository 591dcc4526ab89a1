/*
 * Fills the filter table grid with blank rows, one per nominal wavelength, whenever the wheel type
 * combo box changes. Each known type string maps to a fixed list of wavelengths. The second column
 * is left empty so values can be typed in. For the Klett type, the wheel ID text box is looked up
 * in the portal database, and an error is shown instead of rows when that stored wheel has type 4.
 * The combo's error is cleared and the grid emptied first, so each selection starts from nothing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PFXiConfig.Data;
using Microsoft.EntityFrameworkCore;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The selected item is read through dynamic, so it must expose a Text property at runtime;
        /// an item without one throws a binder exception rather than failing to compile.
        /// </summary>
        private async void cmbFilterWheelType_SelectedIndexChangedAsync(object sender, EventArgs e)
        {
            //fix the layout error and clear view
            errorProvider1.SetError(cmbFilterWheelType, "");
            // Clearing here, before the switch, means a blank or unknown type string leaves the
            // grid empty.
            dataGridView1.Rows.Clear();

            //set filter table
            var strWheelType = ((dynamic)cmbFilterWheelType.SelectedItem).Text as string;
            // Only the four listed strings add rows; any other text passes through the switch and
            // adds nothing.
            if (strWheelType != null && strWheelType != "")
            {
                switch (strWheelType)
                {
                    // Adds eleven rows, starting at 400, with 420 appearing both second and last,
                    // in the same order as the stored values shown for type 3 wheels.
                    case "195/400":
                        dataGridView1.Rows.Add("400", "");
                        dataGridView1.Rows.Add("420", "");
                        dataGridView1.Rows.Add("445", "");
                        dataGridView1.Rows.Add("470", "");
                        dataGridView1.Rows.Add("510", "");
                        dataGridView1.Rows.Add("550", "");
                        dataGridView1.Rows.Add("595", "");
                        dataGridView1.Rows.Add("630", "");
                        dataGridView1.Rows.Add("670", "");
                        dataGridView1.Rows.Add("710", "");
                        dataGridView1.Rows.Add("420", "");

                        break;
                    // Adds sixteen rows, in the same wavelength order as the sixteen stored values
                    // shown for type 0 wheels in the instrument wheel view.
                    case "880/995":
                        dataGridView1.Rows.Add("420", "");
                        dataGridView1.Rows.Add("445", "");
                        dataGridView1.Rows.Add("460", "");
                        dataGridView1.Rows.Add("470", "");
                        dataGridView1.Rows.Add("490", "");
                        dataGridView1.Rows.Add("510", "");
                        dataGridView1.Rows.Add("530", "");
                        dataGridView1.Rows.Add("550", "");
                        dataGridView1.Rows.Add("570", "");
                        dataGridView1.Rows.Add("595", "");
                        dataGridView1.Rows.Add("605", "");
                        dataGridView1.Rows.Add("630", "");
                        dataGridView1.Rows.Add("645", "");
                        dataGridView1.Rows.Add("670", "");
                        dataGridView1.Rows.Add("685", "");
                        dataGridView1.Rows.Add("710", "");
                        break;
                    // Adds nine rows: the same list as the Klett type, without its trailing 420.
                    case "195":
                        dataGridView1.Rows.Add("420", "");
                        dataGridView1.Rows.Add("445", "");
                        dataGridView1.Rows.Add("470", "");
                        dataGridView1.Rows.Add("510", "");
                        dataGridView1.Rows.Add("550", "");
                        dataGridView1.Rows.Add("595", "");
                        dataGridView1.Rows.Add("630", "");
                        dataGridView1.Rows.Add("670", "");
                        dataGridView1.Rows.Add("710", "");
                        break;
                    case "195/Klett":
                        // old klett is no longer available
                        // A blank, non-numeric or unknown wheel ID is a new wheel, not an old Klett one.
                        int.TryParse(txtFilterWheelID.Text.Trim(), out int intWheelId);
                        var dbc1 = new Portal_dbContext();
                        // If no wheel has this ID, FirstOrDefaultAsync gives null; the
                        // null-conditional check below then compares false, so the rows are added.
                        var filterWheelModel = await dbc1.FilterWheels.Where(e => e.WheelId == intWheelId).FirstOrDefaultAsync();
                        // The context is released as soon as its single query finishes, before any
                        // rows are added.
                        dbc1.Dispose();
                        // Type 4 is the stored value that the instrument wheel view also treats as
                        // old Klett and shows no rows for.
                        if (filterWheelModel?.WheelType == 4)
                        {
                            errorProvider1.SetError(cmbFilterWheelType, "We are unable to produce Klett filte rwheels any more");
                        }
                        else
                        {
                            dataGridView1.Rows.Add("420", "");
                            dataGridView1.Rows.Add("445", "");
                            dataGridView1.Rows.Add("470", "");
                            dataGridView1.Rows.Add("510", "");
                            dataGridView1.Rows.Add("550", "");
                            dataGridView1.Rows.Add("595", "");
                            dataGridView1.Rows.Add("630", "");
                            dataGridView1.Rows.Add("670", "");
                            dataGridView1.Rows.Add("710", "");
                            dataGridView1.Rows.Add("420", "");
                        }
                        break;


                }
            }

        }
    }
}
