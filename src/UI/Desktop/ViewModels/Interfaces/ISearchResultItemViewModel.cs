/*
 * One search hit: its model plus the text before, at and after the match.
 */
using Aldario.PdfViewer.UI.Desktop.Models;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces {

	public interface ISearchResultItemViewModel
	{
		SearchResultItemModel SearchResultItemModel { get; }

		string PrefixText { get; }
		string FoundText { get; }
		string SuffixText { get; }
	}

}
