/*
 * Search pane state: whole-word and case options, the term (declared default empty), results, and
 * commands. StartSearch can also be called directly, as PdfViewerApi does right after setting
 * SearchTerm.
 */
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.UI.Desktop.Models;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces {

	public interface ISearchViewModel : INPCBase
	{
		IMainViewModel MainViewModel { get; }

		[DefaultValue(false)]
		bool WholeWord { get; set; }

		[DefaultValue(false)]
		bool CaseSensitive { get; set; }

		[DefaultValue("")]
		string SearchTerm { get; set; }

		ObservableCollection<ISearchResultItemViewModel> SearchResults { get; }

		ICommand StartSearchCommand { get; }

		ICommand ClearSearchResultsCommand { get; }

		void StartSearch();
	}

}
