// Part of the small stand-in for Spire.PDF, used because the real library is not available here:
// draws the strings recorded on a page onto a printer page with GDI+.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Text;
using Spire.Pdf.Graphics;

namespace Spire.Pdf
{
    internal static class PagePrinter
    {
        /// <summary>Tab stops are every this many characters when tabs are turned into spaces.</summary>
        private const int TabWidth = 4;

        /// <summary>Hundredths of an inch (the printing system's unit) to points.</summary>
        private const float HundredthsToPoints = 72f / 100f;

        internal static void PrintPage(PdfPageBase page, PrintPageEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            GraphicsState state = g.Save();
            try
            {
                g.PageUnit = GraphicsUnit.Point;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                // The graphics origin is the corner of the printable area; move it back to the paper's
                // corner, shrink an A4 page onto smaller paper (e.g. Letter), then step inside the margins.
                float paperWidth = e.PageBounds.Width * HundredthsToPoints;
                float paperHeight = e.PageBounds.Height * HundredthsToPoints;
                float scale = Math.Min(1f, Math.Min(paperWidth / PdfPageBase.PageWidth, paperHeight / PdfPageBase.PageHeight));
                g.TranslateTransform(-e.PageSettings.HardMarginX * HundredthsToPoints, -e.PageSettings.HardMarginY * HundredthsToPoints);
                g.ScaleTransform(scale, scale);
                g.TranslateTransform(PdfPageBase.Margin, PdfPageBase.Margin);

                foreach (DrawnString drawn in page.Canvas.Strings)
                    DrawText(g, drawn, page.Canvas.ClientSize);
            }
            finally
            {
                g.Restore(state);
            }
        }

        private static void DrawText(System.Drawing.Graphics g, DrawnString drawn, SizeF area)
        {
            string[] lines = SplitLines(drawn.Text);
            if (lines.Length == 0)
                return;

            FontFamily family = ToFontFamily(drawn.Font.FontFamily);
            FontStyle style = ToFontStyle(drawn.Font.Style, family);
            float size = drawn.Font.Size > 0 ? drawn.Font.Size : 12f;

            using (StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone())
            {
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;

                // Shrink the text when it would not fit between its anchor point and the edges of the
                // drawing area, so long lines stay on the paper. Sizes are measured rather than computed from
                // the font's metrics: Mono's GDI+ draws text larger than the nominal point size, and
                // measuring gives the size it really draws.
                float widest = 0f;
                float lineHeight;
                using (Font font = new Font(family, size, style, GraphicsUnit.Point))
                {
                    foreach (string line in lines)
                        widest = Math.Max(widest, g.MeasureString(line, font, PointF.Empty, format).Width);
                    lineHeight = g.MeasureString("Ag", font, PointF.Empty, format).Height;
                }
                float blockHeight = lineHeight * lines.Length;

                float factor = 1f;
                float roomX = RoomAcross(drawn.Alignment, drawn.Position.X, area.Width);
                if (widest > 0f && widest > roomX)
                    factor = roomX / widest;
                float roomY = RoomDown(drawn.LineAlignment, drawn.Position.Y, area.Height);
                if (blockHeight * factor > roomY)
                    factor = roomY / blockHeight;
                factor = Math.Max(factor, 0.2f);

                size *= factor;
                lineHeight *= factor;
                blockHeight *= factor;

                float top = drawn.Position.Y;
                if (drawn.LineAlignment == PdfVerticalAlignment.Middle)
                    top -= blockHeight / 2f;
                else if (drawn.LineAlignment == PdfVerticalAlignment.Bottom)
                    top -= blockHeight;

                using (Font font = new Font(family, size, style, GraphicsUnit.Point))
                using (SolidBrush brush = new SolidBrush(drawn.Color))
                {
                    for (int i = 0; i < lines.Length; i++)
                    {
                        string line = lines[i];
                        if (line.Length == 0)
                            continue;
                        float width = g.MeasureString(line, font, PointF.Empty, format).Width;
                        float left = drawn.Position.X;
                        if (drawn.Alignment == PdfTextAlignment.Center)
                            left -= width / 2f;
                        else if (drawn.Alignment == PdfTextAlignment.Right)
                            left -= width;
                        g.DrawString(line, font, brush, new PointF(left, top + i * lineHeight), format);
                    }
                }
            }
        }

        /// <summary>How wide a line may be for the given horizontal anchor, in points.</summary>
        private static float RoomAcross(PdfTextAlignment alignment, float x, float width)
        {
            float room;
            switch (alignment)
            {
                case PdfTextAlignment.Center:
                    room = 2f * Math.Min(x, width - x);
                    break;
                case PdfTextAlignment.Right:
                    room = x;
                    break;
                default:
                    room = width - x;
                    break;
            }
            return room > 1f ? room : width;
        }

        /// <summary>How tall the block may be for the given vertical anchor, in points.</summary>
        private static float RoomDown(PdfVerticalAlignment alignment, float y, float height)
        {
            float room;
            switch (alignment)
            {
                case PdfVerticalAlignment.Middle:
                    room = 2f * Math.Min(y, height - y);
                    break;
                case PdfVerticalAlignment.Bottom:
                    room = y;
                    break;
                default:
                    room = height - y;
                    break;
            }
            return room > 1f ? room : height;
        }

        /// <summary>Splits text into lines, turning tabs into spaces; line breaks at the very end are dropped.</summary>
        private static string[] SplitLines(string text)
        {
            string normalised = text.Replace("\r\n", "\n").Replace('\r', '\n').TrimEnd('\n');
            if (normalised.Length == 0)
                return new string[0];

            string[] lines = normalised.Split('\n');
            for (int i = 0; i < lines.Length; i++)
                lines[i] = KeepLettersApart(ExpandTabs(lines[i]));
            return lines;
        }

        /// <summary>
        /// Puts an invisible zero-width non-joiner after each "f" that is followed by another letter, so the
        /// text is not drawn with "ff", "fi" or "fl" ligature glyphs. With ligatures, a page printed to a PDF
        /// file loses those letters when its text is copied or searched.
        /// </summary>
        private static string KeepLettersApart(string line)
        {
            if (line.IndexOf('f') < 0)
                return line;

            StringBuilder apart = new StringBuilder(line.Length + 4);
            for (int i = 0; i < line.Length; i++)
            {
                apart.Append(line[i]);
                if (line[i] == 'f' && i + 1 < line.Length && char.IsLetter(line[i + 1]))
                    apart.Append('\u200C');
            }
            return apart.ToString();
        }

        private static string ExpandTabs(string line)
        {
            if (line.IndexOf('\t') < 0)
                return line;

            StringBuilder expanded = new StringBuilder(line.Length + 16);
            foreach (char c in line)
            {
                if (c == '\t')
                    expanded.Append(' ', TabWidth - expanded.Length % TabWidth);
                else
                    expanded.Append(c);
            }
            return expanded.ToString();
        }

        private static FontFamily ToFontFamily(PdfFontFamily family)
        {
            switch (family)
            {
                case PdfFontFamily.Courier:
                    return FontFamily.GenericMonospace;
                case PdfFontFamily.TimesRoman:
                    return FontFamily.GenericSerif;
                default:
                    // Helvetica and the symbol faces: the system's sans-serif face.
                    return FontFamily.GenericSansSerif;
            }
        }

        private static FontStyle ToFontStyle(PdfFontStyle style, FontFamily family)
        {
            FontStyle result = FontStyle.Regular;
            if ((style & PdfFontStyle.Bold) != 0)
                result |= FontStyle.Bold;
            if ((style & PdfFontStyle.Italic) != 0)
                result |= FontStyle.Italic;
            if ((style & PdfFontStyle.Underline) != 0)
                result |= FontStyle.Underline;
            if ((style & PdfFontStyle.Strikeout) != 0)
                result |= FontStyle.Strikeout;

            // Fall back to a plain face if the system font lacks the requested one.
            if (!family.IsStyleAvailable(result))
                result &= FontStyle.Underline | FontStyle.Strikeout;
            return result;
        }
    }
}
