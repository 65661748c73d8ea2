using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    internal class DALRegisteredPlugins : Dictionary<Guid, IDALPluginRegistration>
    {
        /// <summary>
        /// Dodaje obiekt do repozytorium zapewniając unikalność nazw instancji.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public new void Add(Guid key, IDALPluginRegistration value)
        {
            foreach (IDALPluginRegistration plug in this.Values)
            {
                if (plug.InstanceName == value.InstanceName)
                { 
                    throw new DALException(DALResource.PluginInstanceAlreadyRegistered, value.InstanceName);
                }
            }
            base.Add(key, value);
        }
        /// <summary>
        /// Własność umozliwiająca dostęp do indeksera klasy bazowej. Musi zostać zdefiniowana
        /// jako własność publiczna.
        /// </summary>
        /// <param name="g">Klucz indeksera</param>
        /// <returns>Zwraca wskazane dane indeksera. W razie nie odnalezienia odpowiedniego parametru klucza generuje wyjątek</returns>
        public new IDALPluginRegistration this[Guid g]
        {
            get
            {
                IDALPluginRegistration pluginRegistration;
                // A missing key throws DALPluginNotRegisteredException carrying the Guid text,
                // instead of KeyNotFoundException.
                if (this.TryGetValue(g, out pluginRegistration)) 
                    return pluginRegistration;
                else
                    throw new DALPluginNotRegisteredException(g.ToString());
            }
            set
            {
                // The setter adds or replaces without the instance-name uniqueness check done in
                // Add.
                base[g] = value;
            }
        }

    }
}
