/*
 * Holds two integer panel widths, one for the bookmarks view and one for the search view, with no
 * logic of its own.
 */
using Aldario.PdfViewer.UI.Desktop.Models.Layouts.Interfaces;

namespace Aldario.PdfViewer.UI.Desktop.Models.Layouts
{
    public class MainViewLayoutModel :
        IMainViewLayoutModel
    {
        #region Public properties

        public int BookmarksViewWidth { get; set; }

        public int SearchViewWidth { get; set; }

        #endregion Public properties
    }
}
