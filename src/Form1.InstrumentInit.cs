/*
 * Fills three controls on Form1 from the portal database: the colour-scale checklist, the
 * filter-wheel combo and the instrument-type combo. Each method opens its own Portal_dbContext,
 * which is disposed when the method ends. The scale and wheel lists depend on _InstrumentConfig
 * (DemoInst, InstType, FilterWheel), and the scale list also reads txtStockCode. InitScales
 * returns a Task, but InitFilterWheel and InitInstrumentType are async void, so callers cannot
 * await them or catch their exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.EntityFrameworkCore;
using PFXiConfig.Data;
using PFXiConfig.Models;

namespace PFXiConfig
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds one checklist item per Scales row, ordered by Idposition. Its check state comes
        /// from the character at the same index in a ColourScales string.
        /// </summary>
        private async Task InitScales()
        {
            errorProvider1.SetError(chlbScales, "");

            using var PortalDBContext = new Portal_dbContext();

            var scalesQuery = PortalDBContext.Scales
                .OrderBy(e => e.Idposition)
                .Select(e => new { e.Idposition, e.Descriptor });

            var scales = await scalesQuery.ToArrayAsync();

            // Holds one character per scale. Entries left at '\0' mark the array as not yet
            // filled, which the demo loop tests through ScaleIni[0].
            char[] ScaleIni = new char[scales.Count()];

            if (_InstrumentConfig.DemoInst)
            {
                var strCodeLookup = "13719";

                List<InstrumentType> demoInstTypes;

                // A stock code shorter than five characters is not a 195 code.
                if (txtStockCode.Text.Trim().StartsWith(strCodeLookup))
                {
                    lblScales.Text = "PFXi-195 Demo scales";

                    demoInstTypes = await PortalDBContext.InstrumentTypes
                        .Where(e => e.StockCode.Substring(0, 5) == strCodeLookup)
                        .ToListAsync();
                }
                else
                {
                    lblScales.Text = "PFXi-880/959/995 Demo scales";

                    demoInstTypes = await PortalDBContext.InstrumentTypes
                        .Where(e => e.StockCode.Substring(0, 5) != strCodeLookup)
                        .ToListAsync();
                }

                foreach (var it in demoInstTypes)
                {
                    // Every ColourScales string needs at least as many characters as there are
                    // scales, since the merge below reads filters[j] for each scale index.
                    var filters = it.ColourScales.ToLower().ToCharArray();

                    if (ScaleIni[0] == '\0')
                    {
                        ScaleIni = filters;
                    }
                    else
                    {
                        // The first type's string is taken as it stands. Each later type turns a
                        // position into 'd' wherever its own character is not 'b'. For example,
                        // "dbbn" merged with "bbdb" gives "dbdn".
                        for (int j = 0; j < scales.Count(); j++)
                        {
                            if (filters[j] != 'b')
                            {
                                ScaleIni[j] = 'd';
                            }
                        }
                    }
                }
            }
            else
            {
                lblScales.Text = "Default Scales";

                var instTypeQuery = PortalDBContext.InstrumentTypes
                    .Where(e => e.RemoteId == _InstrumentConfig.InstType)
                    .Select(e => new { e.ColourScales, e.Description });

                var instType = await instTypeQuery.FirstOrDefaultAsync();

                // Outside demo mode, only the type whose RemoteId equals InstType supplies the
                // scale string.
                ScaleIni = instType.ColourScales.ToLower().ToCharArray();
            }

            // set the check box states
            blnIgnoreCustomeScales = true;
            chlbScales.Items.Clear();

            for (int i = 0; i < scales.Count(); i++)
            {
                chlbScales.Items.Add(scales[i].Descriptor);

                // 'd' shows as checked, 'b' as a grey indeterminate box, and any other character
                // as unchecked.
                if (ScaleIni[i] == 'd')
                {
                    chlbScales.SetItemChecked(i, true);
                    chlbScales.SetItemCheckState(i, CheckState.Checked);
                }
                else if (ScaleIni[i] == 'b')
                {
                    chlbScales.SetItemCheckState(i, CheckState.Indeterminate); // grey box
                }
                else
                {
                    chlbScales.SetItemChecked(i, false);
                    chlbScales.SetItemCheckState(i, CheckState.Unchecked);      // empty box
                }
            }

            // Check changes made by the loop above happen while the flag is true. It is cleared
            // only after every item is added.
            blnIgnoreCustomeScales = false;
        }
     
        private async void InitFilterWheel()
        {

            using var _PortalDBContext = new Portal_dbContext();

            var intFilterWheeltype = new List<int>();

            // && binds tighter than ||, so the test reads InstType < 8, or 18 to 21, or 24. Those
            // types take wheel type 0, and all other types take wheel types 1 and 2.
            if (_InstrumentConfig.InstType < 8 || (_InstrumentConfig.InstType > 17) && (_InstrumentConfig.InstType < 22) || (_InstrumentConfig.InstType == 24)) // pfxi-195,925,959,995
            {
                intFilterWheeltype.Add(0);
            }
            else
            {
                intFilterWheeltype.Add(1);
                intFilterWheeltype.Add(2);
            }

            // Lists non-archived wheels of the chosen types that no InstrumentConfig row
            // references yet. Ids are turned into strings in descending order.
            var Wheels = await _PortalDBContext.FilterWheels
                .Where(e => intFilterWheeltype.Contains(e.WheelType) && e.Archive == false &&
                            !_PortalDBContext.InstrumentConfigs
                                .Select(i => i.FilterWheel)
                                .Contains(e.WheelId))
                .OrderByDescending(e => e.WheelId)
                .Select(e => e.WheelId.ToString())
                .ToListAsync();

            // The query drops a wheel that is already assigned, which includes this config's own
            // wheel. It is added back and re-sorted numerically, so ["12","7"] with wheel 9
            // becomes ["12","9","7"].
            if (Wheels.Contains(_InstrumentConfig.FilterWheel.ToString()) == false && _InstrumentConfig.FilterWheel != 0)
            {
                Wheels.Add(_InstrumentConfig.FilterWheel.ToString());
                Wheels.Sort((a, b) => int.Parse(b).CompareTo(int.Parse(a))); // descending
            }

            // A leading empty entry lets the combo show "no wheel". Index 0 then selects it when
            // FilterWheel is 0.
            Wheels.Insert(0, "");
    
            cmbFilterWheel.DisplayMember = "WheelID";
            cmbFilterWheel.DataSource = Wheels;

            if (_InstrumentConfig.FilterWheel != 0)
            {
                if (cmbFilterWheel.Items.Count > 0)
                {
                    // FindStringExact returns the item that is the whole wheel number, or -1 when
                    // none is.
                    cmbFilterWheel.SelectedIndex = cmbFilterWheel.FindStringExact(_InstrumentConfig.FilterWheel.ToString());
                }
            }
            else
            {
                if (cmbFilterWheel.Items.Count > 0)
                {
                    cmbFilterWheel.SelectedIndex = 0;
                }
            }

        }

        private async void InitInstrumentType()
        {

            using var _PortalDBContext = new Portal_dbContext();
            // No OrderBy is applied, so the combo keeps the order the database returns.
            var instrumentTypes = await _PortalDBContext.InstrumentTypes
                .Select(e => new { instrumentType = e.RemoteId.ToString(), e.Description })
                .ToListAsync();

            cmbInstrumentType.DisplayMember = "Description";
            // Each item's value is RemoteId as a string, while its Description is displayed.
            cmbInstrumentType.ValueMember = "instrumentType";
            cmbInstrumentType.DataSource = instrumentTypes;

            if (cmbInstrumentType.Items.Count > 0)
            {
                cmbInstrumentType.SelectedIndex = 0;
            }
        }

       
    }
}
