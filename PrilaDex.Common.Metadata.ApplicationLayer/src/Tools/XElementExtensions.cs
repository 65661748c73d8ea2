/*
 * Reads integer ids from XML elements and finds neighbouring sibling elements, skipping
 * non-element nodes such as text or comments.
 */
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
	internal static class XElementExtensions
	{
		private const string _Id = "Id";

		public static string GetIdElementName(this XElement elem)
		{
			if(elem == null)
				return null;

			// A child named Id wins. Otherwise the element's own name plus Id is tried, so <Order>
			// with an <OrderId> child gives "OrderId".
			if(elem.Elements(_Id).Any())
				return _Id;

			string idElemName = elem.Name.LocalName + _Id;
			if(elem.Elements(idElemName).Any())
				return idElemName;

			return null;
		}

		public static int? Id(this XElement elem)
			=> elem.Id(elem.GetIdElementName());

		/// <summary>
		/// Parses with the current culture, allowing a leading sign: "-12" gives -12, while a
		/// missing element, an empty name or a non-integer value gives null.
		/// </summary>
		public static int? Id(this XElement elem, string idElemName)
			=> (string.IsNullOrEmpty(idElemName) == false
				? elem?.Element(idElemName)?.Value
				: null) is string idElemValue
				&& int.TryParse(idElemValue, NumberStyles.AllowLeadingSign, null, out int id)
					? id
					: default(int?);

		public static bool HasSiblingWithDifferentName(this XElement elem)
		{
			var prev = elem.GetPreviousElement();
			// The next sibling is checked only when there is no previous element or it shares this
			// name.
			if(prev == null || prev.Name.Equals(elem.Name))
			{
				var next = elem.GetNextElement();
				return next != null && !next.Name.Equals(elem.Name);
			}
			return true;
		}

		public static XElement GetPreviousElement(this XNode node)
			=> node == null
				? null
				: node.PreviousNode is XElement prev
					? prev
					: node.PreviousNode.GetPreviousElement();

		public static XElement GetNextElement(this XNode node)
			=> node == null
				? null
				: node.NextNode is XElement next
					? next
					: node.NextNode.GetNextElement();
	}
}
