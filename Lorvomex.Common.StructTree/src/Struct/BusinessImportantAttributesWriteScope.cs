using System;
using System.Collections.Generic;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Zakres (dla bieżącej sesji), w którym zapis elementu słownika głównego może zmieniać podane
    /// atrybuty rozszerzające zarejestrowane jako ważne biznesowo. Przeznaczony do instrukcji using() {}.
    /// Zakresy można zagnieżdżać; atrybut zwalnia ten zakres, który go dodał.
    /// </summary>
    public sealed class BusinessImportantAttributesWriteScope : IDisposable
    {
        private readonly List<Guid> m_Added = new List<Guid>();

        private static List<Guid> AllowedGuids
        {
            get
            {
                string key = typeof(BusinessImportantAttributesWriteScope).Name;
                List<Guid> guids = FCommonServer.CurrentSession.GetData<List<Guid>>(key);
                if (guids == null)
                {
                    guids = new List<Guid>();
                    FCommonServer.CurrentSession[key] = guids;
                }
                return guids;
            }
        }

        /// <summary>
        /// Otwiera zakres zapisu podanych atrybutów (Guid atrybutu rozszerzającego).
        /// </summary>
        public BusinessImportantAttributesWriteScope(params Guid[] attributeGuids)
        {
            List<Guid> allowed = AllowedGuids;
            foreach (Guid guid in attributeGuids)
            {
                if (!allowed.Contains(guid))
                {
                    allowed.Add(guid);
                    m_Added.Add(guid);
                }
            }
        }

        /// <summary>
        /// Czy w bieżącej sesji otwarty jest zakres zapisu atrybutu o podanym Guid.
        /// </summary>
        public static bool Contains(Guid attributeGuid)
        {
            return AllowedGuids.Contains(attributeGuid);
        }

        public void Dispose()
        {
            List<Guid> allowed = AllowedGuids;
            foreach (Guid guid in m_Added)
                allowed.Remove(guid);
            m_Added.Clear();
        }
    }
}
