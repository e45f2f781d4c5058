using System;
using System.Collections.Generic;

namespace Aldario.Common.BaseTypeExtensions {

	public static class ExceptionExtensions
	{
		/// <summary>
		/// Joins the messages of the exception and of each inner exception with the separator.
		/// </summary>
		public static string GetFullMessage(this Exception exception, string separator)
		{
			var messages = new List<string>();
			for (Exception current = exception; current != null; current = current.InnerException)
			{
				messages.Add(current.Message);
			}
			return string.Join(separator, messages);
		}
	}

}
