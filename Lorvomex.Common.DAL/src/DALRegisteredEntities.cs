using System.Collections.Concurrent;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    internal class DALRegisteredEntities : ConcurrentDictionary<string, DALRegisteredEntity>
    {
        /// <summary>
        /// Obsługa indeksera repozytorium. Powinna być ona publiczna w celu umożliwienia dostępu do tablic przez indekser
        /// </summary>
        /// <param name="k">Klucz indeksera</param>
        /// <returns>Zwraca wskazane dane indeksera.</returns>
        public new DALRegisteredEntity this[string k]
        {
            get
            {
                // A missing key throws DALEntityNotRegisteredException rather than
                // KeyNotFoundException. The setter adds or overwrites. Both apply only through
                // this type, since the indexer hides the base one.
                if(this.ContainsKey(k))
                    return base[k];
                else
                    throw new DALEntityNotRegisteredException(k);                
            }
            set
            {
                base[k] = value;
            }
        }
    }
}
