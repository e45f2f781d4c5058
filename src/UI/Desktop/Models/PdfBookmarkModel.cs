/*
 * Wraps one bookmark of a loaded PDF so view models can carry it; the wrapped bookmark is set once
 * and never replaced.
 */
using Patagames.Pdf.Net;

namespace Aldario.PdfViewer.UI.Desktop.Models
{
    public class PdfBookmarkModel
    {
        #region Constructors

        public PdfBookmarkModel(PdfBookmark pdfBookmark)
        {
            PdfBookmark = pdfBookmark;
        }

        #endregion Constructors

        #region Public properties

        public PdfBookmark PdfBookmark { get; }

        #endregion Public properties
    }
}
