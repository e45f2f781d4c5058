using System;
using System.Collections.Generic;
using System.Linq;

namespace Aldario.Common.CollectionExtensions {

	public static class CollectionExtensionMethods
	{
		/// <summary>
		/// Removes every item that matches the predicate.
		/// </summary>
		public static void Remove<T>(this ICollection<T> collection, Func<T, bool> predicate)
		{
			foreach (T item in collection.Where(predicate).ToList())
			{
				collection.Remove(item);
			}
		}
	}

}
