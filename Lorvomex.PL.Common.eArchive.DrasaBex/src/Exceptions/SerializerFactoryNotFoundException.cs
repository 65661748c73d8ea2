using System;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Exceptions
{
    /// <summary>
    /// SerializerFactory holds no serializer of the asked type.
    /// </summary>
    public class SerializerFactoryNotFoundException : Exception
    {
        public SerializerFactoryNotFoundException()
            : base("No serializer of the requested type is registered.")
        {
        }
    }
}
