// A small stand-in for Spire.PDF's page and canvas types, used because the real library is not available here.
// A page is A4 sized in points; its canvas only records the strings drawn on it so Print() can draw them later.
using System.Collections.Generic;
using System.Drawing;
using Spire.Pdf.Graphics;

namespace Spire.Pdf
{
    /// <summary>One page of a document.</summary>
    public class PdfPageBase
    {
        /// <summary>A4 width in points (1/72 inch).</summary>
        internal const float PageWidth = 595f;
        /// <summary>A4 height in points (1/72 inch).</summary>
        internal const float PageHeight = 842f;
        /// <summary>The blank border kept around the drawing area on every side, in points.</summary>
        internal const float Margin = 36f;

        private readonly PdfCanvas canvas = new PdfCanvas(new SizeF(PageWidth - 2 * Margin, PageHeight - 2 * Margin));

        internal PdfPageBase()
        {
        }

        /// <summary>The drawing surface of the page; its origin is the top-left corner inside the margins.</summary>
        public PdfCanvas Canvas
        {
            get { return canvas; }
        }
    }

    /// <summary>The drawing surface of a page. Coordinates are points from the top-left of the drawing area.</summary>
    public class PdfCanvas
    {
        private readonly List<DrawnString> strings = new List<DrawnString>();
        private readonly SizeF clientSize;

        internal PdfCanvas(SizeF clientSize)
        {
            this.clientSize = clientSize;
        }

        /// <summary>The size of the drawing area (the page less its margins), in points.</summary>
        public SizeF ClientSize
        {
            get { return clientSize; }
        }

        internal IList<DrawnString> Strings
        {
            get { return strings; }
        }

        /// <summary>
        /// Draws text anchored at (x, y): the format's alignment says whether x is the left edge, centre or
        /// right edge of each line, and whether y is the top, middle or bottom of the whole block.
        /// </summary>
        public void DrawString(string s, PdfFont font, PdfSolidBrush brush, float x, float y, PdfStringFormat format)
        {
            strings.Add(new DrawnString(
                s ?? string.Empty,
                font ?? new PdfFont(PdfFontFamily.Helvetica, 12f),
                brush != null ? brush.Color : Color.Black,
                new PointF(x, y),
                format != null ? format.Alignment : PdfTextAlignment.Left,
                format != null ? format.LineAlignment : PdfVerticalAlignment.Top));
        }
    }

    /// <summary>One DrawString call as recorded by a canvas.</summary>
    internal sealed class DrawnString
    {
        internal DrawnString(string text, PdfFont font, Color color, PointF position,
            PdfTextAlignment alignment, PdfVerticalAlignment lineAlignment)
        {
            Text = text;
            Font = font;
            Color = color;
            Position = position;
            Alignment = alignment;
            LineAlignment = lineAlignment;
        }

        internal string Text { get; }
        internal PdfFont Font { get; }
        internal Color Color { get; }
        internal PointF Position { get; }
        internal PdfTextAlignment Alignment { get; }
        internal PdfVerticalAlignment LineAlignment { get; }
    }
}
