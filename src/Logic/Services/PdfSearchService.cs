/*
 * Builds the three display pieces of a search hit: up to 21 characters before it, the matched
 * text, and up to 21 characters after it. Each method looks up the hit's page in its document
 * model by PageIndex and reads page text by character range. Each result passes through
 * removeLineBreaks so a snippet stays on one line.
 */
using Aldario.PdfViewer.UI.Desktop.Models;
using NLog;
using Patagames.Pdf.Net;
using System;

namespace Aldario.PdfViewer.Logic.Services {

	public class PdfSearchService
	{
		// https://www.pdf-viewer-sdk.com/helppdfsdkwpf/text-search.html

		private const int _OFFSET = 20;

		public string GetPrefixText(SearchResultItemModel searchResultItemModel)
		{
			_logger.Trace($"ENTER {nameof(GetPrefixText)}()");
			PdfPage pdfPage = searchResultItemModel.PdfDocumentModel.PdfDocument.Pages[searchResultItemModel.PdfSearchFoundText.PageIndex];
			// The start is clamped at 0 and the count runs up to the hit, so CharIndex 50 reads
			// characters 29 to 49 (21 chars), CharIndex 5 reads 0 to 4, and CharIndex 0 reads
			// nothing.
			int charIndex = Math.Max(0, searchResultItemModel.PdfSearchFoundText.CharIndex - _OFFSET - 1);
			int charsCount = Math.Max(0, searchResultItemModel.PdfSearchFoundText.CharIndex - charIndex);
			string result = pdfPage.Text.GetText(charIndex, charsCount);
			result = removeLineBreaks(result);
			_logger.Debug("GetPrefixText (page #{0}, charIndex #{1}) = {2}", searchResultItemModel.PdfSearchFoundText.PageIndex, searchResultItemModel.PdfSearchFoundText.CharIndex, result);
			_logger.Trace($"EXIT {nameof(GetPrefixText)}()");
			return result;
		}

		public string GetSuffixText(SearchResultItemModel searchResultItemModel)
		{
			_logger.Trace($"ENTER {nameof(GetSuffixText)}()");
			PdfPage pdfPage = searchResultItemModel.PdfDocumentModel.PdfDocument.Pages[searchResultItemModel.PdfSearchFoundText.PageIndex];
			// Starts just after the hit, clamped to the page length; with 100 chars and a hit at
			// 90 of length 5 it starts at 95 and reads 5 chars, and a hit ending the page reads 0
			// chars.
			int charIndex = Math.Min(searchResultItemModel.PdfSearchFoundText.CharIndex + searchResultItemModel.PdfSearchFoundText.CharsCount, pdfPage.Text.CountChars);
			int charsCount = Math.Min(_OFFSET + 1, pdfPage.Text.CountChars - charIndex);
			string result = pdfPage.Text.GetText(charIndex, charsCount);
			result = removeLineBreaks(result);
			_logger.Debug("GetSuffixText (page #{0}, charIndex #{1}) = {2}", searchResultItemModel.PdfSearchFoundText.PageIndex, searchResultItemModel.PdfSearchFoundText.CharIndex, result);
			_logger.Trace($"EXIT {nameof(GetSuffixText)}()");
			return result;
		}

		public string GetFoundText(SearchResultItemModel searchResultItemModel)
		{
			PdfPage pdfPage = searchResultItemModel.PdfDocumentModel.PdfDocument.Pages[searchResultItemModel.PdfSearchFoundText.PageIndex];
			// The exact matched range, without trimming or clamping.
			int charIndex = searchResultItemModel.PdfSearchFoundText.CharIndex;
			int charsCount = searchResultItemModel.PdfSearchFoundText.CharsCount;
			string result = pdfPage.Text.GetText(charIndex, charsCount);
			result = removeLineBreaks(result);
			_logger.Debug("GetFoundText (page #{0}, charIndex #{1}) = {2}", searchResultItemModel.PdfSearchFoundText.PageIndex, searchResultItemModel.PdfSearchFoundText.CharIndex, result);
			return result;
		}

		private static string removeLineBreaks(string text)
		{
			// Null or empty text is returned unchanged.
			if (string.IsNullOrEmpty(text))
			{
				return text;
			}
			// The pairs are replaced before the single characters so that "\r\n" becomes one space
			// rather than two.
			text = text.Replace("\r\n", " ");
			text = text.Replace("\n\r", " ");
			text = text.Replace("\r", " ");
			text = text.Replace("\n", " ");
			return text;
		}

		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

	}

}
