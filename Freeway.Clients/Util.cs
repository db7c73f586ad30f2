using System;
using System.Xml;

using Freeway.Clients.SoapWebReference;

namespace Freeway.Clients {
	/// <summary>
	/// Utility methods for implementing the Freeway SOAP client.
	/// </summary>
	public static class Util {

		/// <summary>Append an element to an existing array.</summary>
		/// <returns>
		/// A new array containing a copy of the original array's elements,
		/// followed by <code>newElement</code>.
		/// </returns>
		public static XmlElement[] AppendElement(XmlElement[] list, XmlElement newElement)
		{
			if (list == null || list.Length == 0) {
				return new XmlElement[] { newElement };
			}
			// The input array is never modified, so callers must use the returned array. A null
			// newElement is still appended.
			XmlElement[] newList = new XmlElement[list.Length + 1];
			list.CopyTo(newList, 0);
			newList[newList.Length - 1] = newElement;
			return newList;
		}
	}
}
