/*
 * Converts metadata objects to and from XElement through XmlSerializer; ToXElement serializes into
 * an empty XDocument's writer and returns its root, FromXElement reads an element back into T.
 */
using System.Xml.Linq;
using System.Xml.Serialization;

namespace PrilaDex.Common.Metadata.API.Tools
{
    /// <summary>
    /// XML serialization of metadata objects to and from elements (XmlSerializer, without
    /// namespace declarations).
    /// </summary>
    public static class XElementSerializationExtensions
    {
        public static XElement ToXElement<T>(this T value)
        {
            if (value == null)
                return null;

            var document = new XDocument();
            using (var writer = document.CreateWriter())
            {
                var namespaces = new XmlSerializerNamespaces();
                namespaces.Add(string.Empty, string.Empty);
                // Uses the runtime type rather than T, so a derived object is written with its own
                // properties and root name.
                new XmlSerializer(value.GetType()).Serialize(writer, value, namespaces);
            }
            return document.Root;
        }

        public static T FromXElement<T>(this XElement element)
        {
            if (element == null)
                return default(T);

            // The root name comes from the element itself, so an element of any name reads into T.
            var serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(element.Name.LocalName));
            using (var reader = element.CreateReader())
                return (T)serializer.Deserialize(reader);
        }
    }
}
