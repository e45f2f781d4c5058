// Stand-in for the Patagames PDF SDK's document, page and text classes (no registry serves the
// SDK). Loading and text extraction are handed on to PdfPig.
using System;
using System.Collections.Generic;
using System.Linq;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;
using UglyToad.PdfPig.Outline;
using PigDocument = UglyToad.PdfPig.PdfDocument;

namespace Patagames.Pdf.Net {

	/// <summary>
	/// A PDF file opened for reading.
	/// </summary>
	public class PdfDocument : IDisposable
	{
		private readonly PigDocument _document;

		private PdfDocument(PigDocument document)
		{
			_document = document;
			Pages = Enumerable.Range(1, document.NumberOfPages).Select(number => new PdfPage(document, number)).ToList();
			Bookmarks = document.TryGetBookmarks(out Bookmarks bookmarks)
				? bookmarks.Roots.Select(node => new PdfBookmark(node)).ToList()
				: new List<PdfBookmark>();
		}

		/// <summary>
		/// Opens the file; a missing or broken file throws.
		/// </summary>
		public static PdfDocument Load(string path) => new PdfDocument(PigDocument.Open(path));

		/// <summary>
		/// The pages, 0-based.
		/// </summary>
		public IList<PdfPage> Pages { get; }

		/// <summary>
		/// The top-level entries of the document outline.
		/// </summary>
		public IList<PdfBookmark> Bookmarks { get; }

		/// <summary>
		/// Closes the file.
		/// </summary>
		public void Dispose() => _document.Dispose();
	}

	/// <summary>
	/// One page of a document.
	/// </summary>
	public class PdfPage
	{
		private readonly PigDocument _document;

		private readonly int _number;

		private PdfText _text;

		internal PdfPage(PigDocument document, int number)
		{
			_document = document;
			_number = number;
		}

		/// <summary>
		/// The page's text, a line break between lines; read on first use.
		/// </summary>
		public PdfText Text => _text ?? (_text = new PdfText(ContentOrderTextExtractor.GetText(_document.GetPage(_number))));
	}

	/// <summary>
	/// The characters of one page.
	/// </summary>
	public class PdfText
	{
		private readonly string _text;

		internal PdfText(string text)
		{
			_text = text;
		}

		/// <summary>
		/// Number of characters on the page.
		/// </summary>
		public int CountChars => _text.Length;

		/// <summary>
		/// The count characters from index on.
		/// </summary>
		public string GetText(int index, int count) => _text.Substring(index, count);
	}

}
