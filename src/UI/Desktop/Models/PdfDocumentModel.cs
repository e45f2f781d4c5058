/*
 * Pairs a loaded PDF document with the file path it was loaded from, both fixed at construction;
 * the main view model uses the path to find open files and to copy the file on save.
 */
using Patagames.Pdf.Net;

namespace Aldario.PdfViewer.UI.Desktop.Models
{
    public class PdfDocumentModel
    {
        #region Constructors

        public PdfDocumentModel(string path, PdfDocument pdfDocument)
        {
            Path = path;
            PdfDocument = pdfDocument;
        }

        #endregion Constructors

        #region Public properties

        public string Path { get; }

        public PdfDocument PdfDocument { get; }

        #endregion Public properties
    }
}
