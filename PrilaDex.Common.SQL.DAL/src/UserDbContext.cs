/*
 * Entity Framework context base that tells SQL Server which application user is acting each time
 * its connection opens. Every constructor hooks the connection's StateChange event. On a
 * transition to Open, SetAppUserId runs SSCommon.sp_SetAppUserID with CustomUserId if it is set,
 * and otherwise with the current session's user. Both Dispose paths unhook the handler before the
 * base context is disposed.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace PrilaDex.Common.SQL.DAL
{
    public class UserDbContext : BaseDbContext
    {
        #region Constructors
        public UserDbContext(bool fakeParameter, bool contextOwnsConnection, DbConnection connection)
            : base(fakeParameter, contextOwnsConnection, connection)
        {
            RegisterEvents();
        }

        public UserDbContext(string metadata, string connectionString = null, bool? isDbAdmin = null)
            : base(metadata, connectionString, isDbAdmin)
        {
            RegisterEvents();
        }

        public UserDbContext(string connectionString = null, bool? isDbAdmin = null)
            : base(connectionString, isDbAdmin)
        {
            RegisterEvents();
        }

        public UserDbContext(bool setTimeout, string connectionString = null, bool? isDbAdmin = null)
            : base(setTimeout, connectionString, isDbAdmin)
        {
            RegisterEvents();
        }
        #endregion

        public int? CustomUserId { get; set; }

        /// <summary>
        /// The user is chosen in order: CustomUserId, then the session user of
        /// FCommonServer.CurrentSession, then 0. SetAppUserId treats 0 as no user and sends
        /// nothing.
        /// </summary>
        public int AppUserId
        { 
            get
            {
                if (CustomUserId != null)
                    return CustomUserId.Value;

                return FCommonServer.CurrentSession != null
                           ? FCommonServer.CurrentSession.SessionUserId
                           : 0;

            } 
        }

        private void SetAppUserId()
        {
            // While FDatabase.Processing is true, no user id is sent to the connection.
            if (FDatabase.Processing)
                return;

            try
            {
                int userId = AppUserId;
                if (userId != 0)
                {
                    // The command needs an open connection. In any other state a warning is traced
                    // and no user is set.
                    if (this.Database.Connection.State == ConnectionState.Open)
                    {
                        using (var command = this.Database.Connection.CreateCommand())
                        {
                            command.CommandText = String.Format("exec [SSCommon].[sp_SetAppUserID] {0}", userId);
                            command.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        Trace.TraceWarning("UserDbContext.SetAppUserId: Invalid connection state.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are traced and swallowed, so a failing procedure call never reaches the
                // code that opened the connection.
                Trace.TraceWarning(ex.Message);
            }            
        }

        private void Connection_StateChange(object sender, StateChangeEventArgs e)
        {
            // Entity Framework may close and reopen the connection between operations, so the user
            // id is sent again on each open.
            if (e.CurrentState == ConnectionState.Open)
                this.SetAppUserId();
        }

        private void RegisterEvents()
        {
            // The handler is attached to the connection object that the base constructor set up,
            // so it must stay attached until disposal.
            this.Database.Connection.StateChange += Connection_StateChange;
        }

        private void UnregisterEvents()
        {
            this.Database.Connection.StateChange -= Connection_StateChange;
        }

        /// <summary>
        /// new hides the base Dispose; a call through a BaseDbContext or IDisposable reference
        /// still unhooks through the Dispose(bool) override.
        /// </summary>
        public new void Dispose()
        {
            UnregisterEvents();
            base.Dispose();
        }

        /// <summary>
        /// The public Dispose reaches this override through base.Dispose(), so UnregisterEvents
        /// runs twice there. Removing a handler that is no longer attached has no effect.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                UnregisterEvents();
            base.Dispose(disposing);
        }
    }
}
