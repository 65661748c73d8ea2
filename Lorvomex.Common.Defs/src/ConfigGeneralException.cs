using System;
using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Ogólny błąd konfiguracji
    /// </summary>
    [Serializable]
    public class ConfigGeneralException : EVRIVIKException
    {
        protected ConfigGeneralException() { }

        public ConfigGeneralException(string msg) : base(msg) { }

        public ConfigGeneralException(string msg, params object[] p) : base(msg, p) { }

        public ConfigGeneralException(Exception innerException, string msg) : base(innerException, msg) { }

        // This constructor is needed for serialization.
        protected ConfigGeneralException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Ogólne ostrzeżenie konfiguracji
    /// </summary>
    [Serializable]
    public class ConfigGeneralWarning : EVRIVIKWarning
    {
        protected ConfigGeneralWarning() { }

        public ConfigGeneralWarning(string msg) : base(msg) { }

        public ConfigGeneralWarning(string msg, params object[] p) : base(msg, p) { }

        // This constructor is needed for serialization.
        protected ConfigGeneralWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Ogólny błąd serwera konfiguracji
    /// </summary>
    [Serializable]
    public class ConfigServerGeneralException : ConfigGeneralException
    {
        protected ConfigServerGeneralException() { }

        public ConfigServerGeneralException(string msg) : base(msg) { }

        public ConfigServerGeneralException(string msg, params object[] p) : base(msg, p) { }

        // This constructor is needed for serialization.
        protected ConfigServerGeneralException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
