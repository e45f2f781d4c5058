/*
 * Returns the file-name part of a path through Path.GetFileName, with trace and debug logging
 * around the call.
 */
using NLog;
using System.IO;

namespace Aldario.PdfViewer.Logic.Services {

	public class PathService
	{
		public string GetFileName(string path)
		{
			_logger.Trace($"ENTER {nameof(GetFileName)}()");
			_logger.Debug("path = {0}", path);
			// For "docs\report.pdf" the result is "report.pdf"; a path ending in a separator gives
			// an empty string.
			var result = Path.GetFileName(path);
			_logger.Trace($"EXIT {nameof(GetFileName)}()");
			return result;
		}

		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

	}

}
