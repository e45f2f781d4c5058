/*
 * Wraps one open document for display, adding a file name that the path service derives from the
 * document's path; both values are fixed at construction.
 */
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.Logic.Services;
using Aldario.PdfViewer.UI.Desktop.Models;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels
{
    public class PdfDocumentViewModel : NPCBase, IPdfDocumentViewModel
    {
        #region Constructors

        public PdfDocumentViewModel(PdfDocumentModel pdfDocumentModel)
        {
            var pathService = new PathService();

            // The name is computed once here and does not follow later changes to the file on
            // disk.
            FileName = pathService.GetFileName(pdfDocumentModel.Path);
            PdfDocumentModel = pdfDocumentModel;
        }

        #endregion Constructors

        #region Public properties

        public string FileName { get; }

        public PdfDocumentModel PdfDocumentModel { get; }

        #endregion Public properties
    }
}
