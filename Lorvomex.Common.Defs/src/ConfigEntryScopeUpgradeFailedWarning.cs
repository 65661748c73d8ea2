/*
 * Serializable warning for a configuration scope that could not be migrated. It carries the scope
 * and the version the scope was imported with. The config id given to the constructor is used only
 * in the base message and is not kept. Serialization stores the scope directly and stores the
 * version as its string form.
 */
using System.Runtime.Serialization;
using System;

namespace Lorvomex.Common.Defs
{
    [System.Serializable]
    public class ConfigEntryScopeUpgradeFailedWarning : ConfigGeneralWarning
    {
    	private ConfigEntryScopeUpgradeFailedWarning(){}
    	    	
        /// <summary>
        /// Internal constructor. Scope, config id and import version all go to the base message;
        /// only scope and version are stored.
        /// </summary>
        internal ConfigEntryScopeUpgradeFailedWarning(
    		ConfigEntryScope scope, 
    		string configId, 
    		Version importVersion)
            : base(FConfigResources.EX_CFG_ConfigEntryScopeUpgradeFailedWarning, scope, configId, importVersion)
    	{
            this.scope = scope;
            this.importVersion = importVersion;
    	}

        // This constructor is needed for serialization.
        protected ConfigEntryScopeUpgradeFailedWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            scope = (ConfigEntryScope)info.GetValue("Scope", typeof(ConfigEntryScope));
            importVersion = new Version((string) info.GetValue("ImportVersion", typeof(string)));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            info.AddValue("Scope", Scope);
            // If importVersion is null, this call throws. The warning therefore needs a non-null
            // version in order to serialize.
            info.AddValue("ImportVersion", ImportVersion.ToString());
        }

        /// <summary>
        /// Zakres konfiguracji, którego nie było w pamięci lokalnej
        /// i nie udało się zmigrować.
        /// </summary>
        private ConfigEntryScope scope;
        public ConfigEntryScope Scope { get { return scope; } }

        /// <summary>
        /// Wersja zakresu konfiguracji
        /// </summary>
        private Version importVersion;
        public Version ImportVersion { get { return importVersion; } }
    }
}
