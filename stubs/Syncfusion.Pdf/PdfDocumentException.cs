// Stand-in for Syncfusion.Pdf.PdfDocumentException: the exception a PDF document raises, built from a message.
using System;

namespace Syncfusion.Pdf
{
    public class PdfDocumentException : Exception
    {
        public PdfDocumentException(string message) : base(message) { }
    }
}
