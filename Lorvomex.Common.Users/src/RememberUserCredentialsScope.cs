/*
 * Keeps one set of login credentials (firm group, user name, integrated flag, password) in the
 * current session under a fixed key while the scope lives. The constructor registers the new
 * instance and replaces any earlier one, so CurrentCredentials only ever sees the newest scope.
 * SetCredentials fills it, and GetCredentials or the properties read it back within the assembly.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    public class RememberUserCredentialsScope : IDisposable
    {
        private static readonly String sessionKey = "{FD55D419-3C17-4833-94C2-8EE5FB79DB5D}";
        private string firmGroup;
        private string userName;
        private bool integrated;
        private IUserPassword password;

        private bool isDisposed = false;

        /// <summary>
        /// Adds the instance, or overwrites an existing entry under the same key.
        /// </summary>
        public RememberUserCredentialsScope()
        {
            if (!FCommonServer.CurrentSession.ContainsKey(sessionKey))
                FCommonServer.CurrentSession.Add(sessionKey, this);
            else
                FCommonServer.CurrentSession[sessionKey] = this;
        }

        /// <summary>
        /// Null when no scope is registered or the stored value is not this type.
        /// </summary>
        internal static RememberUserCredentialsScope CurrentCredentials
        {
            get
            {
                if (FCommonServer.CurrentSession.ContainsKey(sessionKey))
                    return FCommonServer.CurrentSession[sessionKey] as RememberUserCredentialsScope;
                return null;
            }
        }

        internal void SetCredentials(string firmGroup, string userName, bool integrated, IUserPassword pass)
        {
            this.firmGroup = firmGroup;
            this.userName = userName;
            this.integrated = integrated;
            this.password = pass;
        }

        internal void GetCredentials(out string firmGroup, out string userName, out bool integrated, out IUserPassword pass)
        {
            firmGroup = this.firmGroup;
            userName = this.userName;
            integrated = this.integrated;
            pass = this.password;
        }

        internal string FirmGroup { get { return this.firmGroup; } }

        internal string UserName { get { return this.userName; } }

        internal IUserPassword Password { get { return this.password; } }

        internal bool Integrated { get { return this.integrated; } }

        /// <summary>
        /// Depends only on the password being set; user name and firm group are not checked.
        /// </summary>
        internal bool HasUserData { get { return this.password != null; } }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes whatever is stored under the shared key, so CurrentCredentials returns null
        /// until a new scope is created; a second call does nothing.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                try
                {
                    lock (typeof(RememberUserCredentialsScope))
                    {
                        FCommonServer.CurrentSession.Remove(sessionKey);
                    }
                }
                finally
                {
                    isDisposed = true;
                }
            }
        }
    }
}
