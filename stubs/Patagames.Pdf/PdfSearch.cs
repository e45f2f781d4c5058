// Stand-in for the Patagames PDF SDK's text search (no registry serves the SDK): it searches the
// text that PdfText returns.
using System;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net.EventArguments;

namespace Patagames.Pdf.Enums {

	/// <summary>
	/// Search options; none set gives a case-insensitive substring search.
	/// </summary>
	[Flags]
	public enum FindFlags
	{
		MatchCase = 1,
		MatchWholeWord = 2
	}

}

namespace Patagames.Pdf.Net.EventArguments {

	/// <summary>
	/// Carries one match of a search.
	/// </summary>
	public class FoundTextAddedEventArgs : EventArgs
	{
		public FoundTextAddedEventArgs(PdfSearch.FoundText foundText)
		{
			FoundText = foundText;
		}

		public PdfSearch.FoundText FoundText { get; }
	}

}

namespace Patagames.Pdf.Net {

	/// <summary>
	/// Finds text in every page of a document.
	/// </summary>
	public class PdfSearch
	{
		private readonly PdfDocument _document;

		public PdfSearch(PdfDocument document)
		{
			_document = document;
		}

		/// <summary>
		/// Raised once per match, in page order.
		/// </summary>
		public event EventHandler<FoundTextAddedEventArgs> FoundTextAdded;

		/// <summary>
		/// Finds every occurrence of the text; MatchWholeWord drops matches bordered by a letter or digit.
		/// </summary>
		public void Start(string text, FindFlags flags)
		{
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			StringComparison comparison = flags.HasFlag(FindFlags.MatchCase) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			for (int pageIndex = 0; pageIndex < _document.Pages.Count; pageIndex++)
			{
				PdfText pdfText = _document.Pages[pageIndex].Text;
				string pageText = pdfText.GetText(0, pdfText.CountChars);
				for (int index = pageText.IndexOf(text, comparison); index >= 0; index = pageText.IndexOf(text, index + text.Length, comparison))
				{
					if (flags.HasFlag(FindFlags.MatchWholeWord) && (isWordChar(pageText, index - 1) || isWordChar(pageText, index + text.Length)))
					{
						continue;
					}
					FoundTextAdded?.Invoke(this, new FoundTextAddedEventArgs(new FoundText(pageIndex, index, text.Length)));
				}
			}
		}

		private static bool isWordChar(string text, int index) => index >= 0 && index < text.Length && char.IsLetterOrDigit(text[index]);

		/// <summary>
		/// Where one match stands: page, first character and length.
		/// </summary>
		public class FoundText
		{
			public FoundText(int pageIndex, int charIndex, int charsCount)
			{
				PageIndex = pageIndex;
				CharIndex = charIndex;
				CharsCount = charsCount;
			}

			public int PageIndex { get; }

			public int CharIndex { get; }

			public int CharsCount { get; }
		}
	}

}
