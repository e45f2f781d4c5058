/*
 * Main window state: bookmarks and search panes with their widths, open documents, and the current
 * document, bookmark and search result, plus commands and an about-button event. Widths can be set
 * either as GridLength or as integers; MainViewLayoutService uses the integer setters.
 */
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.UI.Desktop.Models;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces {

	public interface IMainViewModel : INPCBase
	{
		IBookmarksViewModel BookmarksViewModel { get; }

		/// <summary>
		/// The default is given as the GridLength text "*", a star width.
		/// </summary>
		[DefaultValue("*")]
		GridLength BookmarksViewWidth { get; set; }

		ISearchViewModel SearchViewModel { get; }

		/// <summary>
		/// The default is given as the GridLength text "Auto".
		/// </summary>
		[DefaultValue("Auto")]
		GridLength SearchViewWidth { get; set; }

		ObservableCollection<IPdfDocumentViewModel> OpenDocuments { get; }

		[DefaultValue(null)]
		IPdfDocumentViewModel CurrentDocument { get; set; }

		[DefaultValue(null)]
		IBookmarkViewModel CurrentBookmark { get; set; }

		[DefaultValue(null)]
		ISearchResultItemViewModel CurrentSearchResult { get; set; }

		ICommand CloseDocumentCommand { get; }

		ICommand SaveDocumentAsCommand { get; }

		ICommand AboutButtonCommand { get; }

		event EventHandler AboutButtonClicked;

		void OpenDocument(string path);

		/// <summary>
		/// The integer setters let layout code pass plain widths; MainViewLayoutService reads them
		/// back through GridLength.Value.
		/// </summary>
		void SetBookmarksViewWidth(int value);

		void SetSearchViewWidth(int value);
	}

}
