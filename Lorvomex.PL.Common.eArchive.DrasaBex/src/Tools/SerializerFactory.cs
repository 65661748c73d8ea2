/*
 * Hands out serializers from a static table keyed by SerializerType, with NewtonsoftJson as the
 * default argument.
 */
using System;
using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using Lorvomex.PL.Common.eArchive.DrasaBex.Exceptions;
using Lorvomex.PL.Common.eArchive.DrasaBex.Interfaces;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    public class SerializerFactory
    {
        /// <summary>
        /// Holds one instance per type, so every caller gets the same shared object. Only
        /// NewtonsoftJson has an entry.
        /// </summary>
        private static Dictionary<SerializerType, ISerializer> serializers = new Dictionary<SerializerType, ISerializer>() { { SerializerType.NewtonsoftJson, new NewtonsoftJsonSerializer() } };
        public static ISerializer GetSerializer(SerializerType serializerType = SerializerType.NewtonsoftJson)
        {
            if (serializers == null)
                throw new ArgumentNullException(nameof(serializers));
            ISerializer serializer = null;
            // A type without an entry throws SerializerFactoryNotFoundException instead of
            // returning null.
            if (!serializers.TryGetValue(serializerType, out serializer))
                throw new SerializerFactoryNotFoundException();
            return serializer;
        }
    }
}
