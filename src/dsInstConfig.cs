using System.Data;

namespace PFXiConfig
{
    // Data set of the configuration report (Reports/ConfigurationReport.rdlc, data set InstConfig).
    public partial class dsInstConfig : DataSet
    {
        public partial class dtInstConfigDataTable : DataTable
        {
            public dtInstConfigDataTable()
            {
                // The report binds to these names, so a renamed table or column no longer feeds
                // its field.
                TableName = "dtInstConfig";
                // Every column is a string, Date included, so values go in already formatted.
                Columns.Add("InstType", typeof(string));
                Columns.Add("SerialNumber", typeof(string));
                Columns.Add("MAC", typeof(string));
                Columns.Add("Date", typeof(string));
                Columns.Add("PurchaseOrder", typeof(string));
                Columns.Add("CreatedBy", typeof(string));
                Columns.Add("ConfiguredScales", typeof(string));
                Columns.Add("WheelWavelengths", typeof(string));
            }
        }
    }
}
