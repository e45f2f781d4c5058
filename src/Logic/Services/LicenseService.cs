/*
 * Reports whether a saved license key exists for the PDF library's activation type, answering
 * Unknown when the type or license context is missing.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Aldario.PdfViewer.Logic.Services
{
	// https://www.pdf-viewer-sdk.com/helppdfsdkwpf/trial-and-activation.html

	public class LicenseService
	{
		public LicenseStatus GetStatus()
		{
			// Type.GetType with an assembly-qualified name returns null if the library assembly
			// cannot be loaded, which leads to Unknown.
			Type type = Type.GetType("Patagames.Activation.Activation, Patagames.Pdf");
			if (type == null || LicenseManager.CurrentContext == null)
			{
				return LicenseStatus.Unknown;
			}
			string key = LicenseManager.CurrentContext.GetSavedLicenseKey(type, Assembly.GetExecutingAssembly());
			// Any non-empty saved key counts as Active; its content is not checked.
			if (!string.IsNullOrEmpty(key))
			{
				return LicenseStatus.Active;
			}
			return LicenseStatus.Inactive;
		}
	}

}
