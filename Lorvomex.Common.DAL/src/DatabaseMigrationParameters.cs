using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Parametry migracji bazy danych: z linii produktowej (i typu bazy Sage) bazy danych do linii
    /// produktowej (i typu bazy) bieżącej konfiguracji.
    /// </summary>
    [Serializable]
    public class DatabaseMigrationParameters
    {
        /// <summary>
        /// Migracja linii produktowej (bez zmiany typu bazy).
        /// </summary>
        public DatabaseMigrationParameters(EConfigurationProductLine actualProductLine, EConfigurationProductLine targetProductLine)
            : this(actualProductLine, targetProductLine, null, null)
        {
        }

        /// <summary>
        /// Migracja linii produktowej i typu bazy danych.
        /// </summary>
        public DatabaseMigrationParameters(EConfigurationProductLine actualProductLine, EConfigurationProductLine targetProductLine,
            string actualSageDatabaseType, string targetSageDatabaseType)
        {
            ActualProductLine = actualProductLine;
            TargetProductLine = targetProductLine;
            ActualSageDatabaseType = actualSageDatabaseType;
            TargetSageDatabaseType = targetSageDatabaseType;
        }

        /// <summary>
        /// Linia produktowa bazy danych przed migracją.
        /// </summary>
        public EConfigurationProductLine ActualProductLine { get; private set; }

        /// <summary>
        /// Linia produktowa bazy danych po migracji.
        /// </summary>
        public EConfigurationProductLine TargetProductLine { get; private set; }

        /// <summary>
        /// Typ bazy danych przed migracją (null, gdy typ się nie zmienia).
        /// </summary>
        public string ActualSageDatabaseType { get; private set; }

        /// <summary>
        /// Typ bazy danych po migracji (null, gdy typ się nie zmienia).
        /// </summary>
        public string TargetSageDatabaseType { get; private set; }

        /// <summary>
        /// Czy zmienia się linia produktowa.
        /// </summary>
        public bool IsProductLineMigrationNeeded
        {
            get { return ActualProductLine != TargetProductLine; }
        }

        /// <summary>
        /// Czy zmienia się typ bazy danych.
        /// </summary>
        public bool IsSageDatabaseTypeMigrationNeeded
        {
            get
            {
                return !string.IsNullOrEmpty(ActualSageDatabaseType) && !string.IsNullOrEmpty(TargetSageDatabaseType)
                    && !string.Equals(ActualSageDatabaseType, TargetSageDatabaseType, StringComparison.Ordinal);
            }
        }
    }
}
