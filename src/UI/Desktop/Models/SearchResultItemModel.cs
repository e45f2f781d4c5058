/*
 * Records one search hit: the found-text object from the PDF search plus the document model it was
 * found in. Its page and character indices are copied out of the hit at construction and exposed
 * as separate properties.
 */
using Patagames.Pdf.Net;
using static Patagames.Pdf.Net.PdfSearch;

namespace Aldario.PdfViewer.UI.Desktop.Models
{
    public class SearchResultItemModel
    {
        #region Constructors

        public SearchResultItemModel(FoundText pdfSearchFoundText, PdfDocumentModel pdfDocumentModel)
        {
            PdfSearchFoundText = pdfSearchFoundText;
            PageIndex = PdfSearchFoundText.PageIndex;
            CharIndex = PdfSearchFoundText.CharIndex;
            PdfDocumentModel = pdfDocumentModel;
        }

        #endregion Constructors

        #region Public Properties

        public int CharIndex { get; }

        public int PageIndex { get; }

        public FoundText PdfSearchFoundText { get; }

        public PdfDocumentModel PdfDocumentModel { get; }

        #endregion Public Properties
    }
}
