/*
 * Drives the UI from outside by handing a path to the main view model and, for a search, setting
 * the search view model's term and starting it. Several search terms are joined into one " OR "
 * expression before the search view model sees them.
 */
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using NLog;

namespace Aldario.PdfViewer.Logic.API
{
	// https://www.pdf-viewer-sdk.com/helppdfsdkwpf/text-search.html

	public class PdfViewerApi : IPdfViewerApi
	{
		public void OpenDocument(IMainViewModel mainViewModel, string path)
		{
			_logger.Trace($"ENTER {nameof(OpenDocument)}()");
			_logger.Debug("path = {0}", path);
			mainViewModel.OpenDocument(path);
			_logger.Trace($"EXIT {nameof(OpenDocument)}()");
		}

		public void OpenAndSearchDocument(IMainViewModel mainViewModel, ISearchViewModel searchViewModel, string path, params string[] searchTerms)
		{
			_logger.Trace($"ENTER {nameof(OpenAndSearchDocument)}()");
			_logger.Debug("path = {0}", path);
			_logger.Debug("searchTerms = {0}", string.Join(" ", searchTerms));
			// The document is opened first so that the search started below follows the path being
			// handed to the main view model.
			mainViewModel.OpenDocument(path);
			string convertedSearchTerm = convertSearchTerms(searchTerms);
			_logger.Debug("convertedSearchTerm = {0}", convertedSearchTerm);
			searchViewModel.SearchTerm = convertedSearchTerm;
			searchViewModel.StartSearch();
			_logger.Trace($"EXIT {nameof(OpenAndSearchDocument)}()");
		}

		/// <summary>
		/// Joins terms with " OR ", so ["invoice", "total"] becomes "invoice OR total"; a single
		/// term is returned as is and an empty array gives an empty string.
		/// </summary>
		private static string convertSearchTerms(string[] searchTerms)
		{
			return string.Join(" OR ", searchTerms);
		}

		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
	}


}
