/*
 * A node in the bookmark tree, holding its PDF bookmark model and its child nodes, built on
 * INPCBase.
 */
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.UI.Desktop.Models;
using System.Collections.ObjectModel;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces {

	public interface IBookmarkViewModel : INPCBase
	{
		PdfBookmarkModel PdfBookmarkModel { get; }
		ObservableCollection<IBookmarkViewModel> BookmarkViewModels { get; }
	}

}
