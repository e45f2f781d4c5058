/*
 * Loads a PDF document from a file path through the library's PdfDocument.Load and returns it,
 * logging entry, path and exit.
 */
using NLog;
using Patagames.Pdf.Net;

namespace Aldario.PdfViewer.Logic.Services {

	public class PdfDocumentService
	{
		public PdfDocument CreatePdfDocument(string path)
		{
			_logger.Trace($"ENTER {nameof(CreatePdfDocument)}()");
			_logger.Debug("path = {0}", path);
			var result = PdfDocument.Load(path);
			_logger.Trace($"EXIT {nameof(CreatePdfDocument)}()");
			return result;
		}

		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
	}

}
