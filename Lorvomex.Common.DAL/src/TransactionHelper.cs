/*
 * Routes database commands onto the connection of the current transaction scope. In native DTC
 * mode, SetupCommand replaces a command's connection with the one the current TransScope handler
 * supplies. When the handler has none, it enlists the command's own connection instead, and then
 * it enlists the command in the transaction. Commands that reach the end of SetupCommand are
 * registered with DbConnectionsMonitor. ObjectCouldObtainConnection grants connections only to
 * registered DAL plugins.
 */
using System;
using System.Data.Common;

using Lorvomex.Common;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;


namespace Lorvomex.Common.DAL
{
    public class TransactionHelper : ITransactionHelper
    {
        public static void CloseConnection(DbConnection connection)
        {
            TransScope.CloseConnection(connection);
        }

        /// <summary>
        /// Refuses any object that isn't an IDALPlugin, or whose registration lookup fails or
        /// yields nothing.
        /// </summary>
        public bool ObjectCouldObtainConnection(object askingObject)
        {
            IDALPlugin lPlugin = askingObject as IDALPlugin;
            if (null == lPlugin)
                return false;
            IDALPluginRegistration lRegistration;
            IResult lResult = DALFRegistration.GetPluginRegistration(lPlugin, out lRegistration);
            return (lResult.Success && lRegistration != null);
        }
        public static void SetupDataReader(DbDataReader dataReader)
        {
        }

        public static void SetupCommand(DbCommand cmd)
        {
            SetupCommand(cmd, false);
        }
        public static void SetupCommand(DbCommand cmd, bool saConnectionRequired)
        {
            // Returning here also skips registration with DbConnectionsMonitor.
            if (null != cmd.Transaction)
            {
                // Connection and transaction are assigned in constructor
                return;
            }

            switch (TransScope.Mode)
            {
                case DTCMode.Native:
                    {
                        TransScope lT = TransScope.Current;
                        if (null != lT)
                        {
                            DbConnection lConnection = lT.Handler.GetConnection(saConnectionRequired);
                            // The handler has no connection yet, so the command's own connection,
                            // possibly null, is offered for enlistment and the returned connection
                            // is used.
                            if (null == lConnection)
                            {
                                lConnection = lT.EnlistConnection(cmd.Connection, saConnectionRequired);
                            }
                            // The command's previous connection is closed through TransScope
                            // before it is replaced, so it isn't left open.
                            if (null != cmd.Connection && !cmd.Connection.Equals(lConnection))
                            {
                                TransScope.CloseConnection(cmd.Connection);
                                cmd.Connection = lConnection;
                            }
                            else if (null == cmd.Connection)
                            {
                                cmd.Connection = lConnection;
                            }
                            lT.Handler.EnlistInTransaction(cmd);
                        }
                        break;
                    }
                default:
                    // Nothing
                    break;
            }
            DbConnectionsMonitor.MonitorConnection(cmd);
        }
    }
}
