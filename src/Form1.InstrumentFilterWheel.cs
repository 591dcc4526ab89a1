/*
 * Shows the stored filter values of the selected instrument wheel in a grid. The combo's selected
 * value is parsed as a wheel ID and the wheel row is fetched from the portal database. Its
 * WheelType chooses which of the Wl1 to Wl16 columns are shown and against which nominal
 * wavelengths. Each stored value is divided by 10 for display. A selected value of 0, a type 4
 * wheel, or any unlisted type leaves the grid empty.
 */
using Microsoft.EntityFrameworkCore;
using PFXiConfig.Data;
using System;
using System.Linq;
using System.Windows.Forms;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        private async void cmbFilterWheel_SelectedIndexChangedAsync(object sender, EventArgs e)
        {
            // Removes any error left from a previous selection before the new one is checked.
            errorProvider1.SetError(cmbFilterWheel, "");
            dgvFilterWheel.Rows.Clear();
            // Blank item text skips everything and leaves the grid empty; otherwise the selected
            // value must parse as an int, or int.Parse throws a FormatException.
            if (cmbFilterWheel.SelectedItem.ToString() != "")
            {
                var intWheelNo = int.Parse(cmbFilterWheel.SelectedValue.ToString());
                // 0 acts as the no-wheel entry and returns before any database access.
                if (intWheelNo == 0)
                {
                    dgvFilterWheel.Rows.Clear();
                    return;
                }

                // The using declaration keeps the context alive until the method exits, after the
                // rows have been added.
                using var dbc = new Portal_dbContext();
                // The switch below reads WheelType directly, so a wheel row must exist for this
                // ID.
                var filterWheelModel = await dbc.FilterWheels.Where(e => e.WheelId == intWheelNo).FirstOrDefaultAsync();
                // Cleared again after the await, so changes that overlap cannot both add their rows.
                dgvFilterWheel.Rows.Clear();

                // A WheelType outside 0 to 4 matches no case and leaves the grid empty.
                switch (filterWheelModel.WheelType)
                {
                    case 4: // old Klett decommissioned
                        dgvFilterWheel.Rows.Clear();
                        break;
                    case 0: //880/995
                        // The cast to double comes before the division so decimals survive: a
                        // stored 4203 shows as 420.3, where integer division would give 420. Each
                        // Wl column read through .Value must be non-null for this wheel type, or
                        // Value throws.
                        dgvFilterWheel.Rows.Add("420", (double)filterWheelModel.Wl1.Value / 10);//j
                        dgvFilterWheel.Rows.Add("445", (double)filterWheelModel.Wl2.Value / 10);//k
                        dgvFilterWheel.Rows.Add("460", (double)filterWheelModel.Wl3.Value / 10);//l
                        dgvFilterWheel.Rows.Add("470", (double)filterWheelModel.Wl4.Value / 10);//m
                        dgvFilterWheel.Rows.Add("490", (double)filterWheelModel.Wl5.Value / 10);//n
                        dgvFilterWheel.Rows.Add("510", (double)filterWheelModel.Wl6.Value / 10);//o
                        dgvFilterWheel.Rows.Add("530", (double)filterWheelModel.Wl7.Value / 10);//p
                        dgvFilterWheel.Rows.Add("550", (double)filterWheelModel.Wl8.Value / 10);//q
                        dgvFilterWheel.Rows.Add("570", (double)filterWheelModel.Wl9.Value / 10);//r
                        dgvFilterWheel.Rows.Add("595", (double)filterWheelModel.Wl10.Value / 10);//s
                        dgvFilterWheel.Rows.Add("605", (double)filterWheelModel.Wl11.Value / 10);//t
                        dgvFilterWheel.Rows.Add("630", (double)filterWheelModel.Wl12.Value / 10);//u
                        dgvFilterWheel.Rows.Add("645", (double)filterWheelModel.Wl13.Value / 10);//v
                        dgvFilterWheel.Rows.Add("670", (double)filterWheelModel.Wl14.Value / 10);//w
                        dgvFilterWheel.Rows.Add("685", (double)filterWheelModel.Wl15.Value / 10);//x
                        dgvFilterWheel.Rows.Add("710", (double)filterWheelModel.Wl16.Value / 10);//y
                        break;
                    // Reads only Wl1 to Wl9. That gives nine rows, the same count and order as the
                    // blank table for type 195.
                    case 1://195
                        dgvFilterWheel.Rows.Add("420", (double)filterWheelModel.Wl1.Value / 10);//j
                        dgvFilterWheel.Rows.Add("445", (double)filterWheelModel.Wl2.Value / 10);//k
                        dgvFilterWheel.Rows.Add("470", (double)filterWheelModel.Wl3.Value / 10);//m
                        dgvFilterWheel.Rows.Add("510", (double)filterWheelModel.Wl4.Value / 10);//o
                        dgvFilterWheel.Rows.Add("550", (double)filterWheelModel.Wl5.Value / 10);//q
                        dgvFilterWheel.Rows.Add("595", (double)filterWheelModel.Wl6.Value / 10);//s
                        dgvFilterWheel.Rows.Add("630", (double)filterWheelModel.Wl7.Value / 10);//u
                        dgvFilterWheel.Rows.Add("670", (double)filterWheelModel.Wl8.Value / 10);//w
                        dgvFilterWheel.Rows.Add("710", (double)filterWheelModel.Wl9.Value / 10);//y
                        break;
                    // Reads ten values; the tenth, Wl10, is shown against 420 a second time,
                    // matching the blank 195/Klett table.
                    case 2:// 195/Klett
                        dgvFilterWheel.Rows.Add("420", (double)filterWheelModel.Wl1.Value / 10);//j
                        dgvFilterWheel.Rows.Add("445", (double)filterWheelModel.Wl2.Value / 10);//k
                        dgvFilterWheel.Rows.Add("470", (double)filterWheelModel.Wl3.Value / 10);//m
                        dgvFilterWheel.Rows.Add("510", (double)filterWheelModel.Wl4.Value / 10);//o
                        dgvFilterWheel.Rows.Add("550", (double)filterWheelModel.Wl5.Value / 10);//q
                        dgvFilterWheel.Rows.Add("595", (double)filterWheelModel.Wl6.Value / 10);//s
                        dgvFilterWheel.Rows.Add("630", (double)filterWheelModel.Wl7.Value / 10);//u
                        dgvFilterWheel.Rows.Add("670", (double)filterWheelModel.Wl8.Value / 10);//w
                        dgvFilterWheel.Rows.Add("710", (double)filterWheelModel.Wl9.Value / 10);//y
                        dgvFilterWheel.Rows.Add("420", (double)filterWheelModel.Wl10.Value / 10);//j

                        break;
                    // Reads eleven values, Wl1 to Wl11, starting at 400 and ending with a second
                    // 420, the same order as the blank 195/400 table.
                    case 3://195/400
                        dgvFilterWheel.Rows.Add("400", (double)filterWheelModel.Wl1.Value / 10);//j
                        dgvFilterWheel.Rows.Add("420", (double)filterWheelModel.Wl2.Value / 10);//k
                        dgvFilterWheel.Rows.Add("445", (double)filterWheelModel.Wl3.Value / 10);//l
                        dgvFilterWheel.Rows.Add("470", (double)filterWheelModel.Wl4.Value / 10);//m
                        dgvFilterWheel.Rows.Add("510", (double)filterWheelModel.Wl5.Value / 10);//n
                        dgvFilterWheel.Rows.Add("550", (double)filterWheelModel.Wl6.Value / 10);//o
                        dgvFilterWheel.Rows.Add("595", (double)filterWheelModel.Wl7.Value / 10);//p
                        dgvFilterWheel.Rows.Add("630", (double)filterWheelModel.Wl8.Value / 10);//q
                        dgvFilterWheel.Rows.Add("670", (double)filterWheelModel.Wl9.Value / 10);//r
                        dgvFilterWheel.Rows.Add("710", (double)filterWheelModel.Wl10.Value / 10);//s
                        dgvFilterWheel.Rows.Add("420", (double)filterWheelModel.Wl11.Value / 10);//t

                        break;

                }
            }
        }
    }
}
