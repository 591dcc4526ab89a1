// Part of the small stand-in for Microsoft.Reporting.WinForms, used because the real library is not available
// here: writes the report listing as A4 PDF pages with PdfSharpCore, wrapping long lines and starting new
// pages as needed.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharpCore;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace Microsoft.Reporting.WinForms
{
    internal sealed class PdfListingWriter : IDisposable
    {
        /// <summary>
        /// PdfSharpCore's own font lookup finds this family among the installed fonts on Linux (package
        /// fonts-dejavu-core); an unknown name would silently give some other face.
        /// </summary>
        private const string FontFamily = "DejaVu Sans";

        private const double Margin = 50;
        private const double FieldIndent = 12;

        private readonly PdfDocument document = new PdfDocument();
        private readonly XFont titleFont;
        private readonly XFont sectionFont;
        private readonly XFont labelFont;
        private readonly XFont valueFont;
        private readonly XFont noteFont;

        private PdfPage page;
        private XGraphics graphics;
        private double y;

        internal PdfListingWriter(string title)
        {
            titleFont = new XFont(FontFamily, 18, XFontStyle.Bold);
            sectionFont = new XFont(FontFamily, 13, XFontStyle.Bold);
            labelFont = new XFont(FontFamily, 10, XFontStyle.Bold);
            valueFont = new XFont(FontFamily, 10, XFontStyle.Regular);
            noteFont = new XFont(FontFamily, 10, XFontStyle.Italic);

            document.Info.Title = title;
            document.Info.Creator = "PFXiConfig";
            NewPage();
            WriteLines(title, titleFont, Margin, Margin);
            WriteGap();
            WriteGap();
        }

        private double Width
        {
            get { return page.Width.Point; }
        }

        private double Bottom
        {
            get { return page.Height.Point - Margin; }
        }

        internal void WriteSectionHeading(string text)
        {
            WriteLines(text, sectionFont, Margin, Margin);
            y += 4;
        }

        internal void WriteRowHeading(string text)
        {
            WriteLines(text, labelFont, Margin, Margin);
        }

        internal void WriteNote(string text)
        {
            WriteLines(text, noteFont, Margin + FieldIndent, Margin + FieldIndent);
        }

        internal void WriteGap()
        {
            y += valueFont.GetHeight() * 0.6;
        }

        /// <summary>
        /// Writes "Label: value". Each line of a multi-line value, and each wrapped piece of a long one, starts
        /// under the first character of the value.
        /// </summary>
        internal void WriteField(string label, string value)
        {
            string labelText = label + ": ";
            double labelLeft = Margin + FieldIndent;
            double labelWidth = graphics.MeasureString(labelText, labelFont).Width;
            double valueLeft = labelLeft + labelWidth;
            if (valueLeft > Margin + (Width - 2 * Margin) / 2)
                valueLeft = labelLeft + 2 * FieldIndent;

            List<string> valueLines = new List<string>();
            foreach (string line in value.Split('\n'))
                valueLines.AddRange(Wrap(line, valueFont, Width - Margin - valueLeft));
            if (valueLines.Count == 0)
                valueLines.Add(string.Empty);

            double lineHeight = Math.Max(labelFont.GetHeight(), valueFont.GetHeight());
            EnsureRoom(lineHeight);
            graphics.DrawString(labelText, labelFont, XBrushes.Black, labelLeft, y, XStringFormats.TopLeft);
            bool sameLine = valueLeft >= labelLeft + labelWidth;
            if (!sameLine)
                y += lineHeight;
            foreach (string line in valueLines)
            {
                EnsureRoom(lineHeight);
                if (line.Length > 0)
                    graphics.DrawString(line, valueFont, XBrushes.Black, valueLeft, y, XStringFormats.TopLeft);
                y += lineHeight;
            }
        }

        /// <summary>Finishes the document and returns the PDF file's bytes.</summary>
        internal byte[] Finish()
        {
            graphics?.Dispose();
            graphics = null;
            using (MemoryStream stream = new MemoryStream())
            {
                document.Save(stream, false);
                return stream.ToArray();
            }
        }

        public void Dispose()
        {
            graphics?.Dispose();
            graphics = null;
            document.Dispose();
        }

        private void WriteLines(string text, XFont font, double firstLeft, double nextLeft)
        {
            double lineHeight = font.GetHeight();
            bool first = true;
            foreach (string line in text.Split('\n'))
            {
                foreach (string piece in Wrap(line, font, Width - Margin - (first ? firstLeft : nextLeft)))
                {
                    EnsureRoom(lineHeight);
                    graphics.DrawString(piece, font, XBrushes.Black, first ? firstLeft : nextLeft, y, XStringFormats.TopLeft);
                    y += lineHeight;
                    first = false;
                }
            }
        }

        private void EnsureRoom(double height)
        {
            if (y + height > Bottom)
                NewPage();
        }

        private void NewPage()
        {
            graphics?.Dispose();
            page = document.AddPage();
            page.Size = PageSize.A4;
            graphics = XGraphics.FromPdfPage(page);
            y = Margin;
        }

        /// <summary>Breaks a line into pieces no wider than maxWidth, at spaces where possible.</summary>
        private IEnumerable<string> Wrap(string line, XFont font, double maxWidth)
        {
            line = line.TrimEnd();
            if (line.Length == 0 || graphics.MeasureString(line, font).Width <= maxWidth)
            {
                yield return line;
                yield break;
            }

            int start = 0;
            while (start < line.Length)
            {
                // Longest prefix of the rest that fits, preferring to end at a space.
                int end = start + 1;
                int lastSpace = -1;
                for (int i = start + 1; i <= line.Length; i++)
                {
                    if (graphics.MeasureString(line.Substring(start, i - start), font).Width > maxWidth)
                        break;
                    end = i;
                    if (i < line.Length && line[i] == ' ')
                        lastSpace = i;
                }
                if (end < line.Length && lastSpace > start)
                    end = lastSpace;

                yield return line.Substring(start, end - start).TrimEnd();
                start = end;
                while (start < line.Length && line[start] == ' ')
                    start++;
            }
        }
    }
}
