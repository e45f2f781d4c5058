/*
 * Lazily creates a PDF viewer control and hands it out on request, creating it on first access.
 */
using Patagames.Pdf.Net.Controls.Wpf;

namespace Aldario.PdfViewer.UI.Desktop.Models
{
    public class PdfViewerModel
    {
        #region Private fields

        /// <summary>
        /// Static, so every instance of this model returns the same viewer; once created it is
        /// never reset.
        /// </summary>
        private static Patagames.Pdf.Net.Controls.Wpf.PdfViewer _pdfViewer;

        #endregion Private fields

        #region Constructors

        public PdfViewerModel()
        {
        }

        #endregion Constructors

        #region Public properties

        public Patagames.Pdf.Net.Controls.Wpf.PdfViewer PdfViewer
        {
            get
            {
                if (_pdfViewer == null)
                {
                    _pdfViewer = new Patagames.Pdf.Net.Controls.Wpf.PdfViewer();
                }

                return _pdfViewer;
            }
        }

        #endregion Public properties
    }
}
