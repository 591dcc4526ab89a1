// A small stand-in for Microsoft.Reporting.WinForms' report data source types, used because the real library
// is not available here.
using System.Collections.ObjectModel;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>Named data handed to a report; a DataTable value is what LocalReport.Render lists.</summary>
    public class ReportDataSource
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }

    /// <summary>The data sources of a report, in the order they were added.</summary>
    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        internal ReportDataSourceCollection()
        {
        }
    }
}
