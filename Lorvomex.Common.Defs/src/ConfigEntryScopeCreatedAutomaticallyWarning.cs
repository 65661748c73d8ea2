/*
 * Serializable warning that records one configuration scope. Per the Scope documentation, that
 * scope was absent from local storage and was created while reading. The scope is passed to the
 * base with a message resource and round-trips through serialization under the "Scope" key.
 */
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Defs
{
    [System.Serializable]
    public class ConfigEntryScopeCreatedAutomaticallyWarning : ConfigGeneralWarning
    {
		private ConfigEntryScopeCreatedAutomaticallyWarning(){}

        /// <summary>
        /// Internal constructor. The scope serves both as a base message argument and as the value
        /// behind the Scope property.
        /// </summary>
        internal ConfigEntryScopeCreatedAutomaticallyWarning(ConfigEntryScope scope)
            : base(FConfigResources.EX_CFG_ConfigEntryScopeStorageCreatedWarning, scope)
		{
            this.scope = scope;
		}

        // This constructor is needed for serialization.
        protected ConfigEntryScopeCreatedAutomaticallyWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads back the value stored by GetObjectData. If the "Scope" entry is missing,
            // GetValue throws.
            scope = (ConfigEntryScope)info.GetValue("Scope", typeof(ConfigEntryScope));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("Scope", Scope);
        }

        private ConfigEntryScope scope;
        /// <summary>
        /// Zakres konfiguracji, którego nie było w pamięci lokalnej
        /// i został stworzony podczas wczytywania informacji.
        /// </summary>
        public ConfigEntryScope Scope { get { return scope; } }
    }
}
