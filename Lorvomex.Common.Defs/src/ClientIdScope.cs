/*
 * Temporarily switches the shared FEnvironment.Commons client id for the lifetime of a using
 * block, and Dispose puts the previous id back. If the requested id already matches the current
 * one, nothing changes and Dispose does nothing.
 */
using System;
using System.Security.Principal;
using System.Data.SqlClient;

namespace Lorvomex.Common.Defs
{
    internal class ClientIdScope : IDisposable
    {
        private string previousClientId;
        private bool needRestore = false;

        public ClientIdScope(string clientId)
        {
            this.previousClientId = FEnvironment.Commons.ClientId;

            if (FEnvironment.Commons.ClientId != clientId)
            {
                FEnvironment.Commons.ClientId = clientId;
                FEnvironment.Commons.FakedClientId = clientId;
                needRestore = true;

                // Empties every SqlClient connection pool, so connections opened after the id
                // change are new ones.
                SqlConnection.ClearAllPools();
            }
        }
        #region IDisposable Members

        public void Dispose()
        {
            // needRestore is true only when the constructor changed the id. Clearing it makes a
            // second Dispose call do nothing.
            if (needRestore)
            {
                FEnvironment.Commons.FakedClientId = string.Empty;
                FEnvironment.Commons.ClientId = previousClientId;
                needRestore = false;
            }
        }

        #endregion

    }
}
