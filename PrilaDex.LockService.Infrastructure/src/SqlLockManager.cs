using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using PrilaDex.Database.Interfaces;
using PrilaDex.LockService.ApplicationLayer.Interfaces;
using PrilaDex.LockService.Interfaces.Enums;

namespace PrilaDex.LockService.Infrastructure.DAL
{
    /// <summary>
    /// Zarządzanie blokadami za pomocą mechanizmu SQLa - patrz <c>sp_getapplock</c>.
    /// </summary>
    public class SqlLockManager : ISqlLockManager, IDisposable
    {
        /// <summary>
        /// Connection String Provider.
        /// </summary>
        private readonly IConnectionStringProvider connectionStringProvider;

        /// <summary>
        /// Database Manager.
        /// </summary>
        private readonly IDatabaseManager databaseManager;

        /// <summary>
        /// Czy dla danego obiektu jest nałożona aktualnie blokada.
        /// </summary>
        private Dictionary<string, Dictionary<LockMode, int>> activeLocks;

        /// <summary>
        /// Połączenie do SQL Servera.
        /// </summary>
        private SqlConnection lockConnection;

        /// <summary>
        /// Zrezerwowane miejsca.
        /// </summary>
        private Dictionary<string, int> locksWithLimitNumbers;

        /// <summary>
        /// Obiekt służący do synchronizowania dostępu do <see cref="activeLocks" />.
        /// </summary>
        private object activeLocksLock = new object();

        /// <summary>
        /// Obiekt służący do synchronizowania dostępu do <see cref="locksWithLimitNumbers" />.
        /// </summary>
        private object locksWithLimitLock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlLockManager" /> class.
        /// </summary>
        /// <param name="connectionStringProvider">Connection String Provider.</param>
        /// <param name="databaseManager">Database Manager.</param>
        public SqlLockManager(IConnectionStringProvider connectionStringProvider, IDatabaseManager databaseManager)
        {
            this.connectionStringProvider = connectionStringProvider;
            this.databaseManager = databaseManager;
            this.activeLocks = new Dictionary<string, Dictionary<LockMode, int>>();
            this.locksWithLimitNumbers = new Dictionary<string, int>();
            if (databaseManager != null)
            {
                databaseManager.DatabaseClosed += this.DatabaseManagerDatabaseClosed;
            }
        }

        /// <summary>
        /// Gets połączenie SQLa.
        /// </summary>
        protected SqlConnection LockConnection
        {
            // The connection is opened on first use and then reused, because the Session-owned
            // locks belong to this one connection.
            get
            {
                if (this.lockConnection == null)
                {
                    this.lockConnection = this.GetSqlConnection();
                }
                return this.lockConnection;
            }
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            this.DisposeSqlConnection();
        }

        /// <summary>
        /// Blokuje dany obiekt.
        /// Blokadę można nałożyć w dwóch trybach:
        /// <see cref="LockMode.Exclusive" /> (podczas tej blokady nikt inny nie może uzyskać blokady na dany obiekt)
        /// i tryb <see cref="LockMode.Shared" /> (podczas tej blokady pozostałe operacje próbujące założyć blokadę w
        /// trybie <see cref="LockMode.Exclusive" /> będą rzucały wyjątki, ale można pobierać kolejne blokady <see cref="LockMode.Shared" />).
        /// </summary>
        /// <param name="resourceId">Obiekt do zablokowania.</param>
        /// <param name="lockMode">Tryb w jakim ma być nałożona blokada.</param>
        /// <returns>Czy blokada została nałożona.</returns>
        public bool LockResource(string resourceId, LockMode lockMode)
        {
            lock (this.activeLocksLock)
            {
                try
                {
                    // While an Exclusive lock is counted, any further request in any mode is
                    // refused, including a second Exclusive.
                    if (this.GetInternalLocksCount(resourceId, LockMode.Exclusive) > 0)
                    {
                        return false;
                    }
                    if (lockMode == LockMode.Exclusive)
                    {
                        if (this.GetInternalLocksCount(resourceId, LockMode.Shared) > 0 || this.GetInternalLocksCount(resourceId, LockMode.Retry) > 0)
                        {
                            return false;
                        }
                    }
                    // The in-memory counts are checked first so a request that would conflict with
                    // a lock already held on this connection fails without a round trip. The
                    // server cannot catch that conflict, because session locks from one owner on
                    // one connection do not block each other.
                    var command = new SqlCommand("sp_getapplock", this.LockConnection)
                    {
                        CommandType = CommandType.StoredProcedure, Parameters =
                        {
                            new SqlParameter("Resource", resourceId)
                        }
                    };
                    // Only Retry maps to a shared SQL lock. Exclusive and Shared both request an
                    // exclusive SQL lock, so a Shared lock here blocks every other session, and
                    // sharing happens only through the in-memory counts on this one instance.
                    command.Parameters.Add(new SqlParameter("LockMode", lockMode == LockMode.Retry ? "Shared" : "Exclusive"));
                    // The Session owner ties the lock to the connection rather than to a
                    // transaction. The lock therefore lasts until it is released or until the
                    // connection closes, which is why closing the connection drops every lock.
                    command.Parameters.Add(new SqlParameter("LockOwner", "Session"));
                    // A timeout of 0 makes the call fail at once instead of waiting when another
                    // session holds the resource.
                    command.Parameters.Add(new SqlParameter("LockTimeout", SqlDbType.Int)
                    {
                        Value = 0
                    });
                    command.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int)
                    {
                        Direction = ParameterDirection.ReturnValue
                    });
                    command.ExecuteNonQuery();
                    // sp_getapplock returns 0 or 1 when the lock is granted and a negative value
                    // on timeout, deadlock, cancel or a parameter error. Only a negative value
                    // counts as failure.
                    if ((int)command.Parameters["ReturnValue"].Value < 0)
                    {
                        return false;
                    }
                    // The count goes up only after the server grants the lock, so the in-memory
                    // state never claims a lock the server refused.
                    this.SetInternalLocksCount(resourceId, lockMode, this.GetInternalLocksCount(resourceId, lockMode) + 1);
                }
                catch
                {
                    this.DropBrokenConnection();
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Ta funkcja pozwala na zrezerwowanie pewnej ilości miejsc w tabeli blokad.
        /// </summary>
        /// <param name="resourceId">Nazwa zasobu.</param>
        /// <param name="limit">Ile miejsc chcemy zarezerwować.</param>
        /// <returns>Czy udało sie zablokować obiekt.</returns>
        public bool LockResourceWithLimit(string resourceId, int limit)
        {
            try
            {
                lock (this.locksWithLimitLock)
                {
                    // One instance holds at most one slot per resource. A second request for the
                    // same name is refused until that slot is released.
                    if (this.locksWithLimitNumbers.ContainsKey(resourceId))
                    {
                        return false;
                    }
                    // Suppress keeps the command out of any ambient transaction, so the slot is
                    // taken and kept no matter whether the caller's transaction commits or rolls
                    // back.
                    using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
                    {
                        var tmpCommand = new SqlCommand(Commands.GetExclusiveAppLockWithLimit, this.LockConnection);
                        var lockResultParam = new SqlParameter
                        {
                            ParameterName = "LockResult",
                            SqlDbType = SqlDbType.Int,
                            Direction = ParameterDirection.Output
                        };
                        var lockNumberParam = new SqlParameter
                        {
                            ParameterName = "LockNumber",
                            SqlDbType = SqlDbType.Int,
                            Direction = ParameterDirection.Output
                        };
                        tmpCommand.Parameters.Add(new SqlParameter("ResourceName", resourceId));
                        tmpCommand.Parameters.Add(new SqlParameter("LocksLimit", limit));
                        tmpCommand.Parameters.Add(lockResultParam);
                        tmpCommand.Parameters.Add(lockNumberParam);
                        tmpCommand.ExecuteNonQuery();
                        if ((int)lockResultParam.Value < 0)
                        {
                            return false;
                        }
                        // The slot number the server returns is stored because it is needed to
                        // release exactly that slot later.
                        this.locksWithLimitNumbers.Add(resourceId, (int)lockNumberParam.Value);
                        return true;
                    }

                }
            }
            catch
            {
                lock (this.activeLocksLock)
                {
                    this.DropBrokenConnection();
                }
                return false;
            }
        }

        /// <summary>
        /// Odblokowywanie wcześniej zablokowanego obiektu.
        /// </summary>
        /// <param name="resourceId">Obiekt do odblokowania.</param>
        /// <param name="lockMode">Tryb w jakim została nałożona blokada.</param>
        /// <returns>Czy blokada została znięta.</returns>
        public bool UnlockResource(string resourceId, LockMode lockMode)
        {
            lock (this.activeLocksLock)
            {
                try
                {
                    // A zero count means this instance never took the lock in that mode, so
                    // nothing is sent to the server. The server would keep the lock if a mode that
                    // was never acquired were released.
                    var lockCount = this.GetInternalLocksCount(resourceId, lockMode);
                    if (lockCount == 0)
                    {
                        return false;
                    }
                    // No LockMode is passed because sp_releaseapplock releases one acquisition of
                    // the resource by this owner, whatever its mode.
                    var command = new SqlCommand("sp_releaseapplock", this.LockConnection)
                    {
                        CommandType = CommandType.StoredProcedure, Parameters =
                        {
                            new SqlParameter("Resource", resourceId),
                            new SqlParameter("LockOwner", "Session")
                        }
                    };
                    command.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int)
                    {
                        Direction = ParameterDirection.ReturnValue
                    });
                    command.ExecuteNonQuery();
                    if ((int)command.Parameters["ReturnValue"].Value < 0)
                    {
                        return false;
                    }
                    // The count drops only after the server confirms the release, which keeps the
                    // in-memory state matching the server locks.
                    this.SetInternalLocksCount(resourceId, lockMode, lockCount - 1);
                }
                catch
                {
                    this.DropBrokenConnection();
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Ta funkcja pozwala na odblokowanie miejsc w tabeli blokad.
        /// </summary>
        /// <param name="resourceId">Nazwa zasobu.</param>.
        /// <returns>Czy udało sie zdjac blokadę z obiektu.</returns>
        public bool UnlockResourceWithLimit(string resourceId)
        {
            try
            {
                lock (this.locksWithLimitLock)
                {
                    int lockNumber;

                    if (!this.locksWithLimitNumbers.TryGetValue(resourceId, out lockNumber))
                    {
                        return false;
                    }
                    using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
                    {
                        var tmpCommand = new SqlCommand(Commands.ReleaseExclusiveAppLockWithLimit, this.LockConnection);
                        var lockResultParam = new SqlParameter
                        {
                            ParameterName = "LockResult",
                            SqlDbType = SqlDbType.Int,
                            Direction = ParameterDirection.Output
                        };
                        tmpCommand.Parameters.Add(new SqlParameter("ResourceName", resourceId));
                        tmpCommand.Parameters.Add(new SqlParameter("LockNumber", lockNumber));
                        tmpCommand.Parameters.Add(lockResultParam);
                        tmpCommand.ExecuteNonQuery();
                        if ((int)lockResultParam.Value < 0)
                        {
                            return false;
                        }
                        this.locksWithLimitNumbers.Remove(resourceId);
                    }

                    return true;
                }
            }
            catch
            {
                lock (this.activeLocksLock)
                {
                    this.DropBrokenConnection();
                }
                return false;
            }
        }

        /// <summary>
        /// Zamknięcie bazy danych - musimy wyczyścić połączenie i wszystkie blokady.
        /// </summary>
        /// <param name="sender">Nadawca.</param>
        /// <param name="e">Parametry.</param>
        private void DatabaseManagerDatabaseClosed(object sender, DatabaseEventArgs e)
        {
            // Closing the connection releases every Session-owned lock on the server, so the maps
            // are then replaced with empty ones to match. This handler takes activeLocksLock and
            // then locksWithLimitLock.
            lock (this.activeLocksLock)
            {
                lock (this.locksWithLimitLock)
                {
                    this.DisposeSqlConnection();
                    this.activeLocks = new Dictionary<string, Dictionary<LockMode, int>>();
                    this.locksWithLimitNumbers = new Dictionary<string, int>();
                }
            }
        }

        /// <summary>
        /// Zamyka połączenie oraz zeruje referencję.
        /// </summary>
        private void DisposeSqlConnection()
        {
            if (this.lockConnection != null)
            {
                this.lockConnection.Close();
            }
            // Setting the field to null makes the next use of LockConnection open a new
            // connection, which starts with no locks held.
            this.lockConnection = null;
        }

        /// <summary>
        /// Zwalnia połączenie, które nie jest już otwarte, i czyści blokady. Wywoływane pod activeLocksLock.
        /// </summary>
        private void DropBrokenConnection()
        {
            lock (this.locksWithLimitLock)
            {
                // A connection that is no longer open has lost every Session-owned lock on the server.
                if (this.lockConnection != null && this.lockConnection.State != ConnectionState.Open)
                {
                    this.DisposeSqlConnection();
                    this.activeLocks = new Dictionary<string, Dictionary<LockMode, int>>();
                    this.locksWithLimitNumbers = new Dictionary<string, int>();
                }
            }
        }

        /// <summary>
        /// Zwraca liczbę wewnętrznych blokad na danym obiekcie.
        /// </summary>
        /// <param name="resourceId">Obiekt dla którego liczymy liczbę blokad.</param>
        /// <param name="lockMode">Tryb blokady.</param>
        /// <returns>Liczba blokad.</returns>
        private int GetInternalLocksCount(string resourceId, LockMode lockMode)
        {
            Dictionary<LockMode, int> allResourceLocks;
            int internalLocksCount;

            if (!this.activeLocks.TryGetValue(resourceId, out allResourceLocks))
            {
                return 0;
            }
            if (!allResourceLocks.TryGetValue(lockMode, out internalLocksCount))
            {
                return 0;
            }
            return internalLocksCount;
        }

        private SqlConnection GetSqlConnection()
        {
            // An empty connection string throws here. The public methods catch this and return
            // false.
            if (string.IsNullOrEmpty(this.connectionStringProvider.ConnectionString))
            {
                throw new Exception("Nawiązanie połączenia przez Lock Managera nie jest możliwe - Connection String dostarczony przez Connection String Providera jest pusty.");
            }
            var connection = new SqlConnection(this.connectionStringProvider.ConnectionString);
            // The state of a new SqlConnection is always Closed, so this branch does not run.
            if (connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Ustawienie wewnętrznej liczby blokad na zasobie w danym trybie.
        /// </summary>
        /// <param name="resourceId">Zasób dla którego liczymy liczbę blokad.</param>
        /// <param name="lockMode">Tryb blokady.</param>
        /// <param name="count">Nowa wartość.</param>
        private void SetInternalLocksCount(string resourceId, LockMode lockMode, int count)
        {
            Dictionary<LockMode, int> allResourceLocks;

            // A negative count could only come from an unlock with no matching lock.
            // UnlockResource blocks that earlier by checking for a zero count.
            if (count < 0)
            {
                throw new ArgumentException("Liczba blokad nie może być ujemna.");
            }
            // When a count reaches zero its key is removed, and a resource with no modes left is
            // removed too, so the map holds only positive counts. For example, with one Shared
            // lock on "A", unlocking it removes "A" entirely.
            if (count == 0)
            {
                if (this.activeLocks.TryGetValue(resourceId, out allResourceLocks))
                {
                    if (allResourceLocks.ContainsKey(lockMode))
                    {
                        allResourceLocks.Remove(lockMode);
                    }
                    if (!allResourceLocks.Keys.Any())
                    {
                        this.activeLocks.Remove(resourceId);
                    }
                }
            }
            else
            {
                if (this.activeLocks.TryGetValue(resourceId, out allResourceLocks))
                {
                    allResourceLocks[lockMode] = count;
                }
                else
                {
                    // The first lock taken on a resource creates the inner map for that resource.
                    this.activeLocks[resourceId] = new Dictionary<LockMode, int>
                    {
                        { lockMode, count }
                    };
                }
            }
        }
    }
}
