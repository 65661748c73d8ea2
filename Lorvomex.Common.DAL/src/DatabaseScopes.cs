using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Marks an upgrade (conversion) of the current session's database for as long as the scope
    /// lives. Scopes nest: the marker stays while any of them is alive; the upgrade parameters
    /// are cleared when the outermost scope ends.
    /// </summary>
    public sealed class DatabaseUpgradingScope : IDisposable
    {
        private const string depthKey = "{7B0A4C1E-2D43-4F8B-9E51-3C6A0D9F1B72}";
        private const string paramsKey = "{0E6C2F9A-5B17-4D3E-8A24-61F7C3B9D508}";
        private bool disposed;

        public DatabaseUpgradingScope()
        {
            FCommonServer.CurrentSession[depthKey] = _Depth + 1;
        }

        private static int _Depth
        {
            get
            {
                object depth = FCommonServer.CurrentSession.ContainsKey(depthKey) ? FCommonServer.CurrentSession[depthKey] : null;
                return depth is int ? (int)depth : 0;
            }
        }

        /// <summary>
        /// True inside a DatabaseUpgradingScope of the current session.
        /// </summary>
        public static bool Upgrading
        {
            get { return _Depth > 0; }
        }

        /// <summary>
        /// Parameters of the modules upgrade being run (null when not set).
        /// </summary>
        public static IModulesUpgradeParams ModulesUpgradeParams
        {
            get
            {
                return FCommonServer.CurrentSession.ContainsKey(paramsKey)
                    ? FCommonServer.CurrentSession[paramsKey] as IModulesUpgradeParams
                    : null;
            }
            set { FCommonServer.CurrentSession[paramsKey] = value; }
        }

        public void Dispose()
        {
            if (disposed)
                return;
            int depth = _Depth - 1;
            FCommonServer.CurrentSession[depthKey] = depth > 0 ? depth : 0;
            if (depth <= 0)
                FCommonServer.CurrentSession[paramsKey] = null;
            disposed = true;
        }
    }

    /// <summary>
    /// Marks the opening of the current session's database (FDatabase.OpenDatabase) for as long
    /// as the scope lives.
    /// </summary>
    public sealed class DatabaseOpeningScope : IDisposable
    {
        private const string depthKey = "{C3D95E27-8F40-4A6B-B1D2-7E0F4A93C615}";
        private bool disposed;

        public DatabaseOpeningScope()
        {
            FCommonServer.CurrentSession[depthKey] = _Depth + 1;
        }

        private static int _Depth
        {
            get
            {
                object depth = FCommonServer.CurrentSession.ContainsKey(depthKey) ? FCommonServer.CurrentSession[depthKey] : null;
                return depth is int ? (int)depth : 0;
            }
        }

        /// <summary>
        /// True inside a DatabaseOpeningScope of the current session.
        /// </summary>
        public static bool Opening
        {
            get { return _Depth > 0; }
        }

        public void Dispose()
        {
            if (disposed)
                return;
            int depth = _Depth - 1;
            FCommonServer.CurrentSession[depthKey] = depth > 0 ? depth : 0;
            disposed = true;
        }
    }

    /// <summary>
    /// Marks a migration of the current session's database (FDatabase.ExecuteDatabaseMigration)
    /// for as long as the scope lives.
    /// </summary>
    public sealed class DatabaseMigratingScope : IDisposable
    {
        private const string depthKey = "{5A1F7D3C-9E62-4B08-A4C7-D28B6E01F934}";
        private bool disposed;

        public DatabaseMigratingScope()
        {
            FCommonServer.CurrentSession[depthKey] = _Depth + 1;
        }

        private static int _Depth
        {
            get
            {
                object depth = FCommonServer.CurrentSession.ContainsKey(depthKey) ? FCommonServer.CurrentSession[depthKey] : null;
                return depth is int ? (int)depth : 0;
            }
        }

        /// <summary>
        /// True inside a DatabaseMigratingScope of the current session.
        /// </summary>
        public static bool Migrating
        {
            get { return _Depth > 0; }
        }

        public void Dispose()
        {
            if (disposed)
                return;
            int depth = _Depth - 1;
            FCommonServer.CurrentSession[depthKey] = depth > 0 ? depth : 0;
            disposed = true;
        }
    }

    /// <summary>
    /// Marks the creation (company database being created) of the current session's database for as long as the scope lives.
    /// </summary>
    public sealed class DatabaseCreatingScope : IDisposable
    {
        private const string depthKey = "{8D2E4B61-0F7A-4C93-B5E8-2A91C6D07F34}";
        private bool disposed;

        public DatabaseCreatingScope()
        {
            FCommonServer.CurrentSession[depthKey] = _Depth + 1;
        }

        private static int _Depth
        {
            get
            {
                object depth = FCommonServer.CurrentSession.ContainsKey(depthKey) ? FCommonServer.CurrentSession[depthKey] : null;
                return depth is int ? (int)depth : 0;
            }
        }

        /// <summary>
        /// True inside a DatabaseCreatingScope of the current session.
        /// </summary>
        public static bool Creating
        {
            get { return _Depth > 0; }
        }

        public void Dispose()
        {
            if (disposed)
                return;
            int depth = _Depth - 1;
            FCommonServer.CurrentSession[depthKey] = depth > 0 ? depth : 0;
            disposed = true;
        }
    }

    /// <summary>
    /// Marks the unlinking (detaching) of a database of the current session's database for as long as the scope lives.
    /// </summary>
    public sealed class DatabaseUnlinkingScope : IDisposable
    {
        private const string depthKey = "{E41C9A07-6B3D-4F25-8C1E-93D5A2B70E68}";
        private bool disposed;

        public DatabaseUnlinkingScope()
        {
            FCommonServer.CurrentSession[depthKey] = _Depth + 1;
        }

        private static int _Depth
        {
            get
            {
                object depth = FCommonServer.CurrentSession.ContainsKey(depthKey) ? FCommonServer.CurrentSession[depthKey] : null;
                return depth is int ? (int)depth : 0;
            }
        }

        /// <summary>
        /// True inside a DatabaseUnlinkingScope of the current session.
        /// </summary>
        public static bool Unlinking
        {
            get { return _Depth > 0; }
        }

        public void Dispose()
        {
            if (disposed)
                return;
            int depth = _Depth - 1;
            FCommonServer.CurrentSession[depthKey] = depth > 0 ? depth : 0;
            disposed = true;
        }
    }
}
