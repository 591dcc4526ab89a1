/*
 * Checks a filter-wheel number entered for an instrument upgrade against the portal database, and
 * fills the diagnostics grids that preview the upgrade. The wheel check takes the allowed wheel
 * types from the instrument's current type. It gathers unassigned, unarchived wheels of those
 * types plus the instrument's own wheel, stores an accepted number in intUpgradeFilterWheel and
 * lists the chosen wheel's positions. The new-type handler takes the first config of the entered
 * type, fetches its LED profile and optics type, and fills the LED intensity grid. Both methods
 * read instrument details from text boxes, report problems through errorProvider1 and open their
 * own short-lived database context.
 */
using PFXiConfig.Data;
using PFXiConfig.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns true when the number is acceptable, or is -1 for no wheel, and false with an
        /// error on the wheel box otherwise.
        /// </summary>
        private async Task<bool> CheckDiagnosticsUpgradeFilterWheel(int intWheelNo)
        {
            // -1 clears the grid and counts as valid without touching the database or
            // intUpgradeFilterWheel.
            if (intWheelNo == -1)
            {
                dgvDiagnosticsFilterwheel.Rows.Clear();
                return true;
            }
            // The allowed types and the instrument's own wheel come from the loaded instrument.
            if (!int.TryParse(txtDiagnosticsUpgradeCurrentType.Text, out int intCurrentType) || !int.TryParse(txtDiagnosticsUpgradeSerialNumber.Text.Trim(), out int intSerialNumber))
            {
                // Returns before any database work, so a blank or non-numeric type or serial
                // number ends the check here.
                errorProvider1.SetError(txtDiagnosticsUpgradeFilterWheel, "No instrument loaded");
                return false;
            }
            // The context is disposed when the method returns, after every await has finished.
            using var _PortalDBContext = new Portal_dbContext();

            List<int> intFilterWheeltype = new List<int>();

            // Example: current type 11 admits only type 0 wheels, while 12 or above admits types 1
            // and 2.
            if (intCurrentType < 12)
                intFilterWheeltype.Add(0);
            else
            {
                intFilterWheeltype.Add(1);
                intFilterWheeltype.Add(2);
            }

            // EF Core turns the subquery and the list Contains into one SQL query. It drops every
            // wheel that any config references as FilterWheel, including this instrument's own
            // wheel, and drops archived wheels too.
            List<int> intWheelCombination = await _PortalDBContext.FilterWheels.Where(e => !_PortalDBContext.InstrumentConfigs.Select(i => i.FilterWheel).Contains(e.WheelId) && intFilterWheeltype.Contains(e.WheelType) && e.Archive == false).OrderByDescending(e => e.WheelId).Select(e => e.WheelId).ToListAsync();

            // The instrument's own current wheel is added to the list so that re-entering the
            // wheel it already has still passes, even though that wheel is assigned to a config
            // and was excluded above.
            // An unknown serial adds no wheel.
            intWheelCombination.Add((await _PortalDBContext.InstrumentConfigs.Where(i => i.SerialNo == intSerialNumber).FirstOrDefaultAsync())?.FilterWheel ?? -1);

            // Since -1 already returned at the top, the -1 appended for an unknown serial can
            // never match. The instrument's own wheel passes whatever its type or archive flag.
            if (!intWheelCombination.Contains(intWheelNo))
            {
                errorProvider1.SetError(txtDiagnosticsUpgradeFilterWheel, "Filterwheel unavailiable, either wrong type or already used");
                return false;
            }
            // The upgrade uses the last wheel accepted here, whatever the box shows.
            intUpgradeFilterWheel = intWheelNo;

            // A second lookup fetches the full wheel row for display; it yields null if no row has
            // this id.
            FilterWheel selectedFilter = await _PortalDBContext.FilterWheels.Where(e => e.WheelId == intWheelNo).FirstOrDefaultAsync();
            // Cleared after the last await, so checks that overlap cannot both add their rows.
            dgvDiagnosticsFilterwheel.Rows.Clear();

            // Every id from the availability query exists as a wheel row, so a null here can only
            // come from the instrument's own FilterWheel value having no matching row; the grid
            // stays cleared.
            if (selectedFilter == null)
            {
                errorProvider1.SetError(txtDiagnosticsUpgradeFilterWheel, "Filterwheel unavailiable, either wrong type or already used");
                return false;
            }

            // The availability query only admits types 0 to 2, so types 3 and 4 arrive here only
            // as the instrument's own wheel. Any type without a case leaves the grid empty and
            // still returns true.
            switch (selectedFilter.WheelType)
            {
                case 4:
                    dgvDiagnosticsFilterwheel.Rows.Clear();
                    break;
                // Each row pairs a fixed label with the stored value divided by 10, so a Wl1 of
                // 4205 shows as 420.5. Reading .Value on a null WlN throws, which faults the
                // returned task after the grid was cleared. Type 0 fills 16 rows.
                case 0:
                    dgvDiagnosticsFilterwheel.Rows.Add("420", (double)selectedFilter.Wl1.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("445", (double)selectedFilter.Wl2.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("460", (double)selectedFilter.Wl3.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("470", (double)selectedFilter.Wl4.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("490", (double)selectedFilter.Wl5.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("510", (double)selectedFilter.Wl6.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("530", (double)selectedFilter.Wl7.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("550", (double)selectedFilter.Wl8.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("570", (double)selectedFilter.Wl9.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("595", (double)selectedFilter.Wl10.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("605", (double)selectedFilter.Wl11.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("630", (double)selectedFilter.Wl12.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("645", (double)selectedFilter.Wl13.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("670", (double)selectedFilter.Wl14.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("685", (double)selectedFilter.Wl15.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("710", (double)selectedFilter.Wl16.Value / 10);
                    break;
                // Type 1 fills nine rows, one for each of Wl1 to Wl9.
                case 1:
                    dgvDiagnosticsFilterwheel.Rows.Add("420", (double)selectedFilter.Wl1.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("445", (double)selectedFilter.Wl2.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("470", (double)selectedFilter.Wl3.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("510", (double)selectedFilter.Wl4.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("550", (double)selectedFilter.Wl5.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("595", (double)selectedFilter.Wl6.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("630", (double)selectedFilter.Wl7.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("670", (double)selectedFilter.Wl8.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("710", (double)selectedFilter.Wl9.Value / 10);
                    break;
                // Type 2 repeats type 1's nine rows and adds a tenth from Wl10, labelled "420"
                // again.
                case 2:
                    dgvDiagnosticsFilterwheel.Rows.Add("420", (double)selectedFilter.Wl1.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("445", (double)selectedFilter.Wl2.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("470", (double)selectedFilter.Wl3.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("510", (double)selectedFilter.Wl4.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("550", (double)selectedFilter.Wl5.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("595", (double)selectedFilter.Wl6.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("630", (double)selectedFilter.Wl7.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("670", (double)selectedFilter.Wl8.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("710", (double)selectedFilter.Wl9.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("420", (double)selectedFilter.Wl10.Value / 10);
                    break;
                // Type 3 fills eleven rows, starting at "400" and ending with Wl11 under a
                // repeated "420".
                case 3:
                    dgvDiagnosticsFilterwheel.Rows.Add("400", (double)selectedFilter.Wl1.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("420", (double)selectedFilter.Wl2.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("445", (double)selectedFilter.Wl3.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("470", (double)selectedFilter.Wl4.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("510", (double)selectedFilter.Wl5.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("550", (double)selectedFilter.Wl6.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("595", (double)selectedFilter.Wl7.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("630", (double)selectedFilter.Wl8.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("670", (double)selectedFilter.Wl9.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("710", (double)selectedFilter.Wl10.Value / 10);
                    dgvDiagnosticsFilterwheel.Rows.Add("420", (double)selectedFilter.Wl11.Value / 10);
                    break;
            }

            return true;
        }


        /// <summary>
        /// Runs after the new-type box passes validation. As an async void handler its exceptions
        /// cannot reach a caller, so the try/catch around the whole body is what turns every
        /// failure into the error on the box.
        /// </summary>
        private async void txtDiagnosticsUpgradeNewType_Validated(object sender, EventArgs e)
        {
            try
            {
                using var _PortalDBContext = new Portal_dbContext();

                // The first config with the entered type supplies both the LED profile and the
                // optics id. A non-numeric entry makes int.Parse throw, and the catch reports it.
                int intLedProfile = (await _PortalDBContext.InstrumentConfigs.Where(i => i.InstType == int.Parse((sender as TextBox).Text)).FirstOrDefaultAsync()).LedProfile;
                // Repeats the same query. If no config has the type, FirstOrDefaultAsync yields
                // null and reading the property throws NullReferenceException into the catch.
                int intOpticsId = (await _PortalDBContext.InstrumentConfigs.Where(i => i.InstType == int.Parse((sender as TextBox).Text)).FirstOrDefaultAsync()).OpticsId;

                // Only element [0] of each list is used, so an empty result makes the indexing
                // below throw ArgumentOutOfRangeException, which is also caught.
                List<LedProfile> lstLedProfile = await _PortalDBContext.LedProfiles.Where(i => i.ProfileId == intLedProfile).ToListAsync();

                List<OpticsType> lstOpticsType = await _PortalDBContext.OpticsTypes.Where(i => i.OpticsTypeId == intOpticsId).ToListAsync();

                // All queries finish before this clear; a failure in any of them clears the rows
                // and flags the box instead.
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Clear();
                // The columns are the profile value, the reciprocal of the optics value, and their
                // product. Example: profile 3 with optics 4 gives 3, 0.25 and 12. The 1d forces
                // double division, so a zero optics value gives infinity in the second column
                // rather than an exception. Rows follow this fixed channel order, with 480 first
                // and 261 last.
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch480, 1d / lstOpticsType[0].Ch480, lstLedProfile[0].Ch480 * lstOpticsType[0].Ch480);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch371, 1d / lstOpticsType[0].Ch371, lstLedProfile[0].Ch371 * lstOpticsType[0].Ch371);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch398, 1d / lstOpticsType[0].Ch398, lstLedProfile[0].Ch398 * lstOpticsType[0].Ch398);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch420, 1d / lstOpticsType[0].Ch420, lstLedProfile[0].Ch420 * lstOpticsType[0].Ch420);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch431, 1d / lstOpticsType[0].Ch431, lstLedProfile[0].Ch431 * lstOpticsType[0].Ch431);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch445, 1d / lstOpticsType[0].Ch445, lstLedProfile[0].Ch445 * lstOpticsType[0].Ch445);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch458, 1d / lstOpticsType[0].Ch458, lstLedProfile[0].Ch458 * lstOpticsType[0].Ch458);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch470, 1d / lstOpticsType[0].Ch470, lstLedProfile[0].Ch470 * lstOpticsType[0].Ch470);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch482, 1d / lstOpticsType[0].Ch482, lstLedProfile[0].Ch482 * lstOpticsType[0].Ch482);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch504, 1d / lstOpticsType[0].Ch504, lstLedProfile[0].Ch504 * lstOpticsType[0].Ch504);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch527, 1d / lstOpticsType[0].Ch527, lstLedProfile[0].Ch527 * lstOpticsType[0].Ch527);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch549, 1d / lstOpticsType[0].Ch549, lstLedProfile[0].Ch549 * lstOpticsType[0].Ch549);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch574, 1d / lstOpticsType[0].Ch574, lstLedProfile[0].Ch574 * lstOpticsType[0].Ch574);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch599, 1d / lstOpticsType[0].Ch599, lstLedProfile[0].Ch599 * lstOpticsType[0].Ch599);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch623, 1d / lstOpticsType[0].Ch623, lstLedProfile[0].Ch623 * lstOpticsType[0].Ch623);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch640, 1d / lstOpticsType[0].Ch640, lstLedProfile[0].Ch640 * lstOpticsType[0].Ch640);
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Add(lstLedProfile[0].Ch261, 1d / lstOpticsType[0].Ch261, lstLedProfile[0].Ch261 * lstOpticsType[0].Ch261);
            }
            catch (Exception ex)
            {
                // Also removes any rows added before an indexing failure, so the grid never shows
                // part of a profile. The message is the same for every failure, including a
                // non-numeric entry.
                dgvDiagnosticsLEDIntensityPercentageUpgrade.Rows.Clear();
                errorProvider1.SetError((Control)sender, "No LED profile for this type");
            }
        }
    }
}
