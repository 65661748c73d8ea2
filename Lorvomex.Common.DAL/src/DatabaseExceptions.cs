using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Błąd operacji na bazie danych (otwarcie, migracja, weryfikacja linii produktowej).
    /// </summary>
    [Serializable]
    public class DatabaseException : EVRIVIKException
    {
        public DatabaseException(string message, params object[] p)
            : base(message, p)
        {
        }

        public DatabaseException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }

    /// <summary>
    /// Baza danych należy do innej linii biznesowej niż uruchomiona aplikacja.
    /// </summary>
    [Serializable]
    public class IncompatibleBusinessLineDatabaseException : DatabaseException
    {
        public IncompatibleBusinessLineDatabaseException()
            : base("Baza danych należy do innej linii biznesowej niż uruchomiona aplikacja.")
        {
        }

        public IncompatibleBusinessLineDatabaseException(string message)
            : base(message)
        {
        }

        public IncompatibleBusinessLineDatabaseException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }

    /// <summary>
    /// Migracja bazy danych została anulowana przez procedurę obsługi zdarzenia StartingDatabaseMigration.
    /// </summary>
    [Serializable]
    public class DatabaseMigrationCancelledException : DatabaseException
    {
        public DatabaseMigrationCancelledException(string cancelReason)
            : base("Migracja bazy danych została anulowana: {0}", cancelReason)
        {
        }

        public DatabaseMigrationCancelledException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }

    /// <summary>
    /// Deinstalacja wyłączonych modułów została anulowana.
    /// </summary>
    [Serializable]
    public class UninstallingDisabledModulesException : DatabaseException
    {
        public UninstallingDisabledModulesException(string cancelReason)
            : base("Deinstalacja wyłączonych modułów została anulowana: {0}", cancelReason)
        {
        }

        public UninstallingDisabledModulesException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }

    /// <summary>
    /// W bazie danych są włączone moduły, które nie są zarejestrowane w uruchomionej aplikacji.
    /// </summary>
    [Serializable]
    public class ExistsNotRegisteredEnabledModules : DatabaseException
    {
        public ExistsNotRegisteredEnabledModules()
            : base("W bazie danych są włączone moduły, które nie są zarejestrowane w aplikacji.")
        {
        }

        public ExistsNotRegisteredEnabledModules(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }

    /// <summary>
    /// Wersja danych w bazie nie pozwala na wykonanie operacji (wymagana konwersja).
    /// </summary>
    [Serializable]
    public class DBVerException : DatabaseException
    {
        public DBVerException(string message, params object[] p)
            : base(message, p)
        {
        }

        public DBVerException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }

    /// <summary>
    /// Konwersja danych do bieżącej wersji nie powiodła się.
    /// </summary>
    [Serializable]
    public class DBUpgradeVersionException : DatabaseException
    {
        public DBUpgradeVersionException()
            : base("Konwersja danych do bieżącej wersji nie powiodła się.")
        {
        }

        public DBUpgradeVersionException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
