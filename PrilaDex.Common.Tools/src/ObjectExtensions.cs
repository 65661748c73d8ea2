using System;
using System.Collections.Concurrent;
using System.Xml.Serialization;

namespace PrilaDex.Common.Tools
{
    /// <summary>
    /// Shared XML serializers: one per type, built once, since each new XmlSerializer generates code.
    /// </summary>
    public static class ObjectExtensions
    {
        private static readonly ConcurrentDictionary<Type, XmlSerializer> serializers = new ConcurrentDictionary<Type, XmlSerializer>();

        [Obsolete("Use SerializationExtensions.ToXml / FromXml.")]
        public static XmlSerializer GetSerializer<T>()
        {
            return serializers.GetOrAdd(typeof(T), type => new XmlSerializer(type));
        }
    }
}
