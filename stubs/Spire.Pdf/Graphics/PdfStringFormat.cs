// A small stand-in for Spire.PDF's text layout types, used because the real library is not available here.
namespace Spire.Pdf.Graphics
{
    /// <summary>Which part of each line sits on the x coordinate given to DrawString.</summary>
    public enum PdfTextAlignment
    {
        Left,
        Center,
        Right,
        Justify
    }

    /// <summary>Which part of the text block sits on the y coordinate given to DrawString.</summary>
    public enum PdfVerticalAlignment
    {
        Top,
        Middle,
        Bottom
    }

    /// <summary>How DrawString places text around its anchor point.</summary>
    public class PdfStringFormat
    {
        public PdfStringFormat(PdfTextAlignment alignment, PdfVerticalAlignment lineAlignment)
        {
            Alignment = alignment;
            LineAlignment = lineAlignment;
        }

        public PdfTextAlignment Alignment { get; }

        public PdfVerticalAlignment LineAlignment { get; }
    }
}
