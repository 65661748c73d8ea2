using System;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Wpis konfiguracji zaimportowany z pliku konfiguracyjnego aplikacji (sekcja obsługiwana przez FConfigSectionHandler).
    /// Dodatkowe atrybuty wpisu (np. "remove") dostępne są przez indekser.
    /// </summary>
    [Serializable()]
    public class ImportedConfigEntity : ConfigEntity
    {
        private bool force;
        private Dictionary<string, object> attributes = new Dictionary<string, object>();

        public ImportedConfigEntity(ConfigEntryScope scope, string entityName, object value, bool force)
            : base(scope, entityName, value)
        {
            this.force = force;
        }

        /// <summary>
        /// Czy wartość z pliku ma zastąpić wartość już zapisaną w konfiguracji
        /// </summary>
        public bool Force
        {
            get { return force; }
            set { force = value; }
        }

        /// <summary>
        /// Dodatkowy atrybut wpisu; brakujący atrybut daje null
        /// </summary>
        public object this[string attributeName]
        {
            get
            {
                object value;
                attributes.TryGetValue(attributeName, out value);
                return value;
            }
            set { attributes[attributeName] = value; }
        }
    }
}
