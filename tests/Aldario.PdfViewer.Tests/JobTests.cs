/*
 * Checks the viewer's models and view models against the sample file from SamplePdf. Each test
 * opens the file through PdfDocumentService, wraps search hits, bookmarks or the document, and
 * compares the text they expose. Documents are disposed in using blocks.
 */
using Aldario.PdfViewer.Logic;
using Aldario.PdfViewer.Logic.Services;
using Aldario.PdfViewer.UI.Desktop.Models;
using Aldario.PdfViewer.UI.Desktop.ViewModels;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Aldario.PdfViewer.Tests {

	public class JobTests
	{
		/// <summary>
		/// Each term occurs once in the sample. The expected context runs up to 21 characters on
		/// each side of a hit, cut short at the page's start or end. For "lazy", the suffix
		/// continues onto the second line.
		/// </summary>
		[Theory]
		// Context cut on both sides, and across the line break.
		[InlineData("lazy", "n fox jumps over the ", " dog and runs far awa")]
		// A hit at the page start.
		[InlineData("The quick", "", " brown fox jumps over")]
		// A hit at the end of the second page.
		[InlineData("ends here", "A second page ", "")]
		public void SearchHitsShowTheirContext(string term, string prefixText, string suffixText)
		{
			using (PdfDocument document = new PdfDocumentService().CreatePdfDocument(SamplePdf.Path))
			{
				var hits = new List<PdfSearch.FoundText>();
				var pdfSearch = new PdfSearch(document);
				pdfSearch.FoundTextAdded += (sender, e) => hits.Add(e.FoundText);
				// default(FindFlags) is 0, which sets no flags and gives a case-insensitive
				// substring search.
				pdfSearch.Start(term, default(FindFlags));

				// Assert.Single fails the test if the term is found zero times or more than once.
				var item = new SearchResultItemViewModel(new SearchResultItemModel(Assert.Single(hits), new PdfDocumentModel(SamplePdf.Path, document)));

				Assert.Equal(prefixText, item.PrefixText);
				Assert.Equal(term, item.FoundText);
				Assert.Equal(suffixText, item.SuffixText);
			}
		}

		[Fact]
		public void BookmarksHoldTheOutlineWithItsChildren()
		{
			using (PdfDocument document = new PdfDocumentService().CreatePdfDocument(SamplePdf.Path))
			{
				// Only top-level entries are wrapped here; their children must appear through
				// BookmarkViewModels.
				List<BookmarkViewModel> bookmarks = document.Bookmarks.Select(bookmark => new BookmarkViewModel(new PdfBookmarkModel(bookmark))).ToList();

				Assert.Equal(new[] { "Chapter 1", "Website" }, bookmarks.Select(bookmark => bookmark.PdfBookmarkModel.PdfBookmark.Title));
				Assert.Equal("Section 1.1", Assert.Single(bookmarks[0].BookmarkViewModels).PdfBookmarkModel.PdfBookmark.Title);
				// The URI entry "Website" is built with no children.
				Assert.Empty(bookmarks[1].BookmarkViewModels);
			}
		}

		[Fact]
		public void OpenShowsTheFileNameAndFailsForAMissingFile()
		{
			var pdfDocumentService = new PdfDocumentService();
			using (PdfDocument document = pdfDocumentService.CreatePdfDocument(SamplePdf.Path))
			{
				// Only the file name is expected, without the temp folder path.
				Assert.Equal("aldario-pdfviewer-sample.pdf", new PdfDocumentViewModel(new PdfDocumentModel(SamplePdf.Path, document)).FileName);
			}
			// ThrowsAny accepts an exception of any type for the missing path.
			Assert.ThrowsAny<Exception>(() => pdfDocumentService.CreatePdfDocument(SamplePdf.Path + ".missing"));
		}

		[Fact]
		public void LicenceIsInactive()
		{
			Assert.Equal(LicenseStatus.Inactive, new LicenseService().GetStatus());
		}
	}

}
