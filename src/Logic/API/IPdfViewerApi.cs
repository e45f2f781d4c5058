/*
 * Declares how outside callers open a PDF path in a main view model, optionally followed by a
 * search.
 */
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;

namespace Aldario.PdfViewer.Logic.API {

	public interface IPdfViewerApi
	{
		void OpenDocument(IMainViewModel mainViewModel, string path);
		void OpenAndSearchDocument(IMainViewModel mainViewModel, ISearchViewModel searchViewModel, string path, params string[] searchTerms);
	}

}
