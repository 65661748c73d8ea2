/*
 * Holds two serializable results read back from the database plugin: a snapshot of one database's
 * settings, and a map from server-setting name to value. DatabaseProperties has only a protected
 * constructor, so only a derived class can create a snapshot. All its properties have private
 * setters, so a snapshot stays as it was built. ServerProperties is a plain Dictionary<string,
 * object> that adds a serialization constructor.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Właściwości bazy danych odczytane przez plugin DAL (wynik polecenia GetDatabaseProperties).
    /// </summary>
    [Serializable]
    public class DatabaseProperties
    {
        /// <summary>
        /// Status bazy danych.
        /// </summary>
        public enum DatabaseStatus
        {
            Online,
            Offline,
            Maintainance,
            Unknown
        }

        /// <summary>
        /// Dostęp użytkowników do bazy danych.
        /// </summary>
        public enum DatabaseUserAccess
        {
            Multi,
            Single,
            Restricted
        }

        /// <summary>
        /// The values are stored as given, with no checks, so a null collation stays null.
        /// </summary>
        protected DatabaseProperties(DatabaseStatus status, DatabaseUserAccess userAccess, bool readOnly, bool autoClose, bool autoShrink, bool autoUpdateStatictics, string collation)
        {
            Status = status;
            UserAccess = userAccess;
            ReadOnly = readOnly;
            AutoClose = autoClose;
            AutoShrink = autoShrink;
            AutoUpdateStatictics = autoUpdateStatictics;
            Collation = collation;
        }

        public DatabaseStatus Status { get; private set; }

        public DatabaseUserAccess UserAccess { get; private set; }

        public bool ReadOnly { get; private set; }

        public bool AutoClose { get; private set; }

        public bool AutoShrink { get; private set; }

        public bool AutoUpdateStatictics { get; private set; }

        public string Collation { get; private set; }
    }

    /// <summary>
    /// Właściwości serwera bazy danych (nazwa właściwości - wartość), wynik polecenia GetServerProperties.
    /// </summary>
    [Serializable]
    public class ServerProperties : Dictionary<string, object>
    {
        public ServerProperties()
        {
        }

        /// <summary>
        /// Dictionary's serialization constructor is not inherited. Without this pass-through,
        /// deserializing a ServerProperties would fail.
        /// </summary>
        protected ServerProperties(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
