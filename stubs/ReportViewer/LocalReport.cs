// A small stand-in for Microsoft.Reporting.WinForms' LocalReport, used because the real library is not
// available here. It does not lay out the .rdlc design: Render("PDF") writes a plain listing of the report's
// DataTable rows, one "Column: value" line per field, headed by a title taken from the report's file name.
using System;
using System.Data;
using System.IO;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>A report processed in this process and rendered to a file format.</summary>
    public class LocalReport
    {
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();

        /// <summary>The path of the .rdlc report file; only its file name is used, as the title.</summary>
        public string ReportPath { get; set; }

        public ReportDataSourceCollection DataSources
        {
            get { return dataSources; }
        }

        /// <summary>Renders the report; "PDF" is the only format offered.</summary>
        public byte[] Render(string format)
        {
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Only the PDF format can be rendered, not \"" + format + "\".");

            using (PdfListingWriter writer = new PdfListingWriter(TitleFromPath(ReportPath)))
            {
                bool anyTable = false;
                foreach (ReportDataSource source in dataSources)
                {
                    DataTable table = source?.Value as DataTable;
                    if (table == null)
                        continue;
                    anyTable = true;
                    WriteTable(writer, source.Name, table);
                }
                if (!anyTable)
                    writer.WriteNote("This report has no data.");
                return writer.Finish();
            }
        }

        private static void WriteTable(PdfListingWriter writer, string name, DataTable table)
        {
            if (!string.IsNullOrEmpty(name))
                writer.WriteSectionHeading(name);
            if (table.Rows.Count == 0)
            {
                writer.WriteNote("No rows.");
                return;
            }

            for (int r = 0; r < table.Rows.Count; r++)
            {
                DataRow row = table.Rows[r];
                if (row.RowState == DataRowState.Deleted)
                    continue;
                if (table.Rows.Count > 1)
                    writer.WriteRowHeading("Row " + (r + 1) + " of " + table.Rows.Count);
                foreach (DataColumn column in table.Columns)
                    writer.WriteField(column.ColumnName, HtmlText.ToPlainText(row[column]));
                writer.WriteGap();
            }
        }

        /// <summary>
        /// "C:\...\Reports\ConfigurationReport.rdlc" gives "Configuration Report". Either kind of slash may
        /// separate folders, since the program builds the path with backslashes.
        /// </summary>
        private static string TitleFromPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return "Report";

            string fileName = path.Substring(path.LastIndexOfAny(new[] { '/', '\\' }) + 1);
            string name = Path.GetFileNameWithoutExtension(fileName).Replace('_', ' ').Trim();
            if (name.Length == 0)
                return "Report";

            // Put a space before each capital that starts a new word: "ConfigurationReport", "PDFReport".
            StringBuilder title = new StringBuilder(name.Length + 8);
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (i > 0 && char.IsUpper(c) && name[i - 1] != ' ')
                {
                    bool afterLower = char.IsLower(name[i - 1]) || char.IsDigit(name[i - 1]);
                    bool beforeLower = i + 1 < name.Length && char.IsLower(name[i + 1]) && char.IsUpper(name[i - 1]);
                    if (afterLower || beforeLower)
                        title.Append(' ');
                }
                title.Append(c);
            }
            return title.ToString();
        }
    }
}
