/*
 * Builds the document that JobTests searches and browses. The first page holds two lines and the
 * second page one line, all in Helvetica. The outline nests a section under a chapter and adds a
 * URI entry. The file goes to a fixed name in the temp folder.
 */
using System;
using System.IO;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Outline;
using UglyToad.PdfPig.Outline.Destinations;
using UglyToad.PdfPig.Writer;

namespace Aldario.PdfViewer.Tests {

	/// <summary>
	/// A two-page PDF with an outline, written once to a temp file by PdfPig.
	/// </summary>
	internal static class SamplePdf
	{
		/// <summary>
		/// The static initializer runs write before Path is first read.
		/// </summary>
		public static readonly string Path = write();

		private static string write()
		{
			var builder = new PdfDocumentBuilder();
			PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
			PdfPageBuilder firstPage = builder.AddPage(PageSize.A4);
			// The two lines sit 20 points apart and are extracted as separate lines, so a hit on
			// "lazy" has context spanning both lines.
			firstPage.AddText("The quick brown fox jumps over the lazy dog", 12, new PdfPoint(50, 700), font);
			firstPage.AddText("and runs far away", 12, new PdfPoint(50, 680), font);
			builder.AddPage(PageSize.A4).AddText("A second page ends here", 12, new PdfPoint(50, 700), font);
			// Levels 0 and 1 follow the nesting. Destinations use 1-based page numbers.
			builder.Bookmarks = new Bookmarks(new BookmarkNode[]
			{
				new DocumentBookmarkNode("Chapter 1", 0, pageDestination(1), new BookmarkNode[]
				{
					new DocumentBookmarkNode("Section 1.1", 1, pageDestination(2), Array.Empty<BookmarkNode>())
				}),
				new UriBookmarkNode("Website", 0, "https://example.org/", Array.Empty<BookmarkNode>())
			});
			// A fixed name, so each run overwrites the file, and the open test expects exactly
			// this name.
			string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "aldario-pdfviewer-sample.pdf");
			File.WriteAllBytes(path, builder.Build());
			return path;
		}

		/// <summary>
		/// Fits the whole page and gives no coordinates.
		/// </summary>
		private static ExplicitDestination pageDestination(int pageNumber)
			=> new ExplicitDestination(pageNumber, ExplicitDestinationType.FitPage, ExplicitDestinationCoordinates.Empty);
	}

}
