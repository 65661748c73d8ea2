using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Product line the company database belongs to; kept as the SageSystemDatabaseInfo entity of
    /// the database configuration.
    /// </summary>
    [Serializable]
    public class DatabaseInfo
    {
        public DatabaseInfo(EConfigurationProductLine productLine)
        {
            ProductLine = productLine;
        }

        /// <summary>
        /// Product line of the database.
        /// </summary>
        public EConfigurationProductLine ProductLine { get; private set; }
    }
}
