// A small stand-in for Spire.PDF's solid brush, used because the real library is not available here.
using System.Drawing;

namespace Spire.Pdf.Graphics
{
    /// <summary>Paints text in a single colour.</summary>
    public class PdfSolidBrush
    {
        public PdfSolidBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}
