/*
 * Result of the license lookup: Unknown, Active or Inactive.
 */
namespace Aldario.PdfViewer.Logic {

	public enum LicenseStatus
	{
		Unknown,
		Active,
		Inactive
	}

}
