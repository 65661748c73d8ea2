/*
 * Exception carrying the configuration scope whose save failed, plus a reason text. Both are
 * passed to the base along with a message resource and kept in fields for the Scope and Reason
 * properties. Binary serialization writes them under the keys "Scope" and "Reason" in
 * GetObjectData, and the serialization constructor reads them back.
 */
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Błąd zapisu zakresu konfiguracji
    /// </summary>
    [System.Serializable]
    public class ConfigCannotSaveScopeException : ConfigGeneralException
    {
        private ConfigCannotSaveScopeException() { }

        /// <summary>
        /// Internal, so it can only be raised from within this assembly. It supplies scope and
        /// reason both to the base message and to the stored fields.
        /// </summary>
        internal ConfigCannotSaveScopeException(ConfigEntryScope scope, string reason)
            : base(FConfigResources.EX_CFG_ConfigCannotSaveScopeException, scope, reason)
        {
            this.scope = scope;
            this.reason = reason;
        }

        // This constructor is needed for serialization.
        protected ConfigCannotSaveScopeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These key names must match the ones written in GetObjectData; a missing key makes
            // GetValue throw SerializationException.
            scope = (ConfigEntryScope)info.GetValue("Scope", typeof(ConfigEntryScope));
            reason = (string)info.GetValue("Reason", typeof(string));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            info.AddValue("Scope", Scope);
            info.AddValue("Reason", Reason);
        }
        
        private ConfigEntryScope scope;
        /// <summary>
        /// Zakres konfiguracji
        /// </summary>
        public ConfigEntryScope Scope { get { return scope; } }

        private string reason;
        /// <summary>
        /// Przyczyna problemu
        /// </summary>
        public string Reason { get { return reason; } }
    }
}
