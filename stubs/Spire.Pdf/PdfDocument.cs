// A small stand-in for Spire.PDF's PdfDocument, used because the real library is not available here.
// It holds pages of drawn text and prints them through System.Drawing.Printing; it never writes a PDF file.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace Spire.Pdf
{
    /// <summary>A document made of pages of drawn text that can be sent to a printer.</summary>
    public class PdfDocument
    {
        private readonly PdfPageCollection pages = new PdfPageCollection();
        private readonly PdfPrintSettings printSettings = new PdfPrintSettings();

        public PdfPageCollection Pages
        {
            get { return pages; }
        }

        public PdfPrintSettings PrintSettings
        {
            get { return printSettings; }
        }

        /// <summary>
        /// Prints every page on the printer named by PrintSettings.PrinterName (the system's default
        /// printer when no name is set), one sheet per page.
        /// </summary>
        public void Print()
        {
            if (pages.Count == 0)
                return;

            using (PrintDocument printDocument = new PrintDocument())
            {
                printDocument.DocumentName = "PFXiConfig document";
                // No progress window: the standard controller prints silently.
                printDocument.PrintController = new StandardPrintController();
                if (!string.IsNullOrEmpty(printSettings.PrinterName))
                    printDocument.PrinterSettings.PrinterName = printSettings.PrinterName;
                if (!printDocument.PrinterSettings.IsValid)
                    throw new InvalidPrinterException(printDocument.PrinterSettings);

                int nextPage = 0;
                printDocument.BeginPrint += (sender, e) => nextPage = 0;
                printDocument.PrintPage += (sender, e) =>
                {
                    PagePrinter.PrintPage(pages[nextPage], e);
                    nextPage++;
                    e.HasMorePages = nextPage < pages.Count;
                };
                printDocument.Print();
            }
        }

        /// <summary>Closes the document: its pages are let go.</summary>
        public void Close()
        {
            pages.Clear();
        }
    }

    /// <summary>The pages of a document, in order.</summary>
    public class PdfPageCollection
    {
        private readonly List<PdfPageBase> pages = new List<PdfPageBase>();

        internal PdfPageCollection()
        {
        }

        public int Count
        {
            get { return pages.Count; }
        }

        internal void Clear()
        {
            pages.Clear();
        }

        internal PdfPageBase this[int index]
        {
            get { return pages[index]; }
        }

        /// <summary>Adds a new, empty A4 page at the end of the document and returns it.</summary>
        public PdfPageBase Add()
        {
            PdfPageBase page = new PdfPageBase();
            pages.Add(page);
            return page;
        }
    }

    /// <summary>Where Print() sends the document.</summary>
    public class PdfPrintSettings
    {
        internal PdfPrintSettings()
        {
        }

        /// <summary>The printer to print on; empty or null means the system's default printer.</summary>
        public string PrinterName { get; set; }
    }
}
