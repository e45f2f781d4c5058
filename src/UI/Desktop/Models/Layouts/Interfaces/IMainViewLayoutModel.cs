/*
 * Integer pane widths that MainViewLayoutService copies to and from the main view model.
 */
namespace Aldario.PdfViewer.UI.Desktop.Models.Layouts.Interfaces {

	public interface IMainViewLayoutModel
	{
		int BookmarksViewWidth { get; set; }
		int SearchViewWidth { get; set; }
	}

}
