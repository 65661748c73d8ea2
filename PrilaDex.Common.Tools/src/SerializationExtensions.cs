using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace PrilaDex.Common.Tools
{
    /// <summary>
    /// Turns objects into bytes (binary serialization) or XML text and back, for caches and stored settings.
    /// </summary>
    public static class SerializationExtensions
    {
        /// <summary>
        /// The object's binary serialization; its type must be serializable.
        /// </summary>
        public static byte[] ToByteArray(this object obj)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, obj);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The object serialized into the bytes by ToByteArray.
        /// </summary>
        public static T FromByteArray<T>(this byte[] data)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream(data))
            {
                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// The object as an XML document, written for its runtime type.
        /// </summary>
        public static string ToXml<T>(this T obj)
        {
            var serializer = new XmlSerializer(obj.GetType());
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        /// <summary>
        /// The object of type T read from the XML document.
        /// </summary>
        public static T FromXml<T>(this string xml)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
