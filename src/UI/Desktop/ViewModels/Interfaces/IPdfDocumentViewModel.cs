/*
 * A document view: the file name to display and the model holding the loaded PDF.
 */
using Aldario.Common.NotifyPropertyChanged;
using Aldario.PdfViewer.UI.Desktop.Models;

namespace Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces {

	public interface IPdfDocumentViewModel : INPCBase
	{
		string FileName { get; }

		PdfDocumentModel PdfDocumentModel { get; }
	}

}
