// A small stand-in for Spire.PDF's font types, used because the real library is not available here.
// A font is just a family, a size in points and a style; printing maps it to a system font.
using System;

namespace Spire.Pdf.Graphics
{
    /// <summary>The standard PDF font families.</summary>
    public enum PdfFontFamily
    {
        Helvetica,
        Courier,
        TimesRoman,
        Symbol,
        ZapfDingbats
    }

    /// <summary>Font style flags; they can be combined.</summary>
    [Flags]
    public enum PdfFontStyle
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8
    }

    /// <summary>One of the standard font families at a given size (points) and style.</summary>
    public class PdfFont
    {
        public PdfFont(PdfFontFamily fontFamily, float size)
            : this(fontFamily, size, PdfFontStyle.Regular)
        {
        }

        public PdfFont(PdfFontFamily fontFamily, float size, PdfFontStyle style)
        {
            FontFamily = fontFamily;
            Size = size;
            Style = style;
        }

        public PdfFontFamily FontFamily { get; }

        /// <summary>The size in points.</summary>
        public float Size { get; }

        public PdfFontStyle Style { get; }
    }
}
