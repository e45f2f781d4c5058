// Stand-in for the Patagames PDF SDK's outline classes (no registry serves the SDK); they are
// built from PdfPig's bookmarks.
using System.Collections.Generic;
using System.Linq;
using UglyToad.PdfPig.Outline;

namespace Patagames.Pdf.Enums {

	/// <summary>
	/// Kinds of bookmark action.
	/// </summary>
	public enum ActionTypes
	{
		Uri
	}

}

namespace Patagames.Pdf.Net {

	using Patagames.Pdf.Enums;

	/// <summary>
	/// One outline entry with its children.
	/// </summary>
	public class PdfBookmark
	{
		internal PdfBookmark(BookmarkNode node)
		{
			Title = node.Title;
			Childs = node.Children.Select(child => new PdfBookmark(child)).ToList();
			if (node is UriBookmarkNode uriNode)
			{
				Action = new PdfAction(ActionTypes.Uri, uriNode.Uri);
			}
			// The exact type, since PdfPig's external and embedded-file nodes derive from
			// DocumentBookmarkNode but point into other files.
			else if (node.GetType() == typeof(DocumentBookmarkNode) && ((DocumentBookmarkNode)node).PageNumber > 0)
			{
				// PdfPig numbers pages from 1; a number of 0 means there is no page to go to.
				Destination = new PdfDestination(((DocumentBookmarkNode)node).PageNumber - 1);
			}
		}

		public string Title { get; }

		public IList<PdfBookmark> Childs { get; }

		/// <summary>
		/// What the entry does when chosen; null for an entry that only points into the document.
		/// </summary>
		public PdfAction Action { get; }

		/// <summary>
		/// The place in this document the entry points to; null when it points elsewhere.
		/// </summary>
		public PdfDestination Destination { get; }
	}

	/// <summary>
	/// An action of a bookmark.
	/// </summary>
	public class PdfAction
	{
		internal PdfAction(ActionTypes actionType, string actionUrl)
		{
			ActionType = actionType;
			ActionUrl = actionUrl;
		}

		public ActionTypes ActionType { get; }

		public string ActionUrl { get; }

		/// <summary>
		/// The place an action goes to; the stand-in makes only URI actions, which have none.
		/// </summary>
		public PdfDestination Destination { get; }
	}

	/// <summary>
	/// A place in the document.
	/// </summary>
	public class PdfDestination
	{
		internal PdfDestination(int pageIndex)
		{
			PageIndex = pageIndex;
		}

		/// <summary>
		/// The 0-based page.
		/// </summary>
		public int PageIndex { get; }
	}

}
