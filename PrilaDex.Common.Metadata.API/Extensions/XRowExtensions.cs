using System.Linq;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.Tools;

namespace PrilaDex.Common.Metadata.API.Extensions
{
    /// <summary>
    /// The elements of an XML data row: by name (at any depth), and the value of a field whose
    /// name has several parts ("Address.City": the element City in the element Address of the row).
    /// </summary>
    public static class XRowExtensions
    {
        private const char FieldPartSeparator = '.';

        public static bool HasElement(this XElement element, string name)
        {
            return element?.Element(name) != null;
        }

        /// <summary>
        /// The first element of the name below the element (itself included), depth first; null when
        /// there is none.
        /// </summary>
        public static XElement GetFirstElementByNameRecursively(this XElement element, XName name)
        {
            if (element == null)
                return null;
            if (element.Name == name)
                return element;

            return element.Descendants(name).FirstOrDefault();
        }

        /// <summary>
        /// The element of a field of the row (following the parts of its name); null when the row
        /// does not have it.
        /// </summary>
        public static XElement GetXRowMultipartElement(this XElement row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
                return null;

            XElement current = row;
            foreach (var part in fieldName.Split(FieldPartSeparator))
            {
                current = current.Element(part);
                if (current == null)
                    return null;
            }

            return current;
        }

        /// <summary>
        /// Writes the value of a field into the row, making the elements of its name's parts that the
        /// row does not have yet.
        /// </summary>
        public static void SetXRowMultipartElementValue(this XElement row, string fieldName, object value)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
                return;

            XElement current = row;
            foreach (var part in fieldName.Split(FieldPartSeparator))
            {
                var next = current.Element(part);
                if (next == null)
                {
                    next = new XElement(part);
                    current.Add(next);
                }
                current = next;
            }

            current.Value = XmlConverter.ToString(value, true);
        }
    }
}
