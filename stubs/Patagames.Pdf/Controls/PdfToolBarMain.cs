// Stand-in for the Patagames SDK's main WPF tool bar (no registry serves the SDK): a tool bar with
// an Open button whose action derived tool bars override.
using System.Windows;
using System.Windows.Controls;

namespace Patagames.Pdf.Net.Controls.Wpf.ToolBars {

	/// <summary>
	/// Tool bar that works on a PdfViewer.
	/// </summary>
	public class PdfToolBarMain : ToolBar
	{
		public static readonly DependencyProperty PdfViewerProperty = DependencyProperty.Register(
			nameof(PdfViewer), typeof(PdfViewer), typeof(PdfToolBarMain), new PropertyMetadata(null));

		public PdfToolBarMain()
		{
			var openButton = new Button { Content = "Open ..." };
			openButton.Click += (sender, e) => OnOpenClick(openButton);
			Items.Add(openButton);
		}

		/// <summary>
		/// The viewer the tool bar works on.
		/// </summary>
		public PdfViewer PdfViewer
		{
			get { return (PdfViewer)GetValue(PdfViewerProperty); }
			set { SetValue(PdfViewerProperty, value); }
		}

		/// <summary>
		/// Called when Open is clicked; the stand-in opens nothing itself.
		/// </summary>
		protected virtual void OnOpenClick(Button item)
		{
		}
	}

}
