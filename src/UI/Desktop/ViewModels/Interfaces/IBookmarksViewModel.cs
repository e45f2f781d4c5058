/*
 * Top-level bookmark nodes of the main view model, plus the selected node, whose declared default
 * is null.
 */
using Aldario.Common.NotifyPropertyChanged;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces {

	public interface IBookmarksViewModel : INPCBase
	{
		IMainViewModel MainViewModel { get; }

		ObservableCollection<IBookmarkViewModel> BookmarkViewModels { get; }

		[DefaultValue(null)]
		IBookmarkViewModel SelectedBookmarkViewModel { get; set; }
	}

}
