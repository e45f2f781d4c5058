/*
 * Builds a tree of bookmark view models mirroring a PDF's bookmark outline. Each node wraps one
 * bookmark and, in its constructor, recursively creates a node for every child, so building the
 * root walks its whole subtree at once. The children collection is filled once and not updated
 * later.
 */
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.UI.Desktop.Models;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using System.Collections.ObjectModel;
using System.Linq;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels
{
    public class BookmarkViewModel : NPCBase, IBookmarkViewModel
    {
        #region Constructors

        public BookmarkViewModel(PdfBookmarkModel pdfBookmarkModel)
        {
            PdfBookmarkModel = pdfBookmarkModel;

            // Recursion ends at bookmarks whose child list is empty.
            BookmarkViewModels = new ObservableCollection<IBookmarkViewModel>(
                                                PdfBookmarkModel.PdfBookmark.Childs.Select(
                                                    bookmarkChild => new BookmarkViewModel(
                                                                           new PdfBookmarkModel(
                                                                               bookmarkChild))));
        }

        #endregion Constructors

        #region Public properties

        public PdfBookmarkModel PdfBookmarkModel { get; }

        public ObservableCollection<IBookmarkViewModel> BookmarkViewModels { get; }

        #endregion Public properties
    }
}
