/*
 * Puts a password policy into the current session for the life of a using block. Each instance
 * stores its policy under its own key, a fixed prefix plus a new GUID, and appends that key to a
 * shared key list in the session. CurrentPolicy walks that list from the end, so the newest scope
 * still alive wins. Dispose removes both the policy and its key. All session access runs under a
 * lock on the type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    public class PasswordPolicyScope : IDisposable
    {
        /// <summary>
        /// Session key of the shared list of live scope keys.
        /// </summary>
        private static readonly string policiesListSessionKey = "{6859CD11-5E6C-4096-A843-087EAC49235D}";

        /// <summary>
        /// The added GUID keeps nested scopes in the same session from overwriting each other.
        /// </summary>
        private readonly string sessionKey = "{1E21BDA9-7E6E-459d-ACD0-EC45AAF52B45}" + Guid.NewGuid().ToString();
        private bool disposed;
        public PasswordPolicyScope(IPasswordPolicy newPolicy)
        {
            lock (typeof(PasswordPolicyScope))
            {
                IPasswordPolicy passwPolicy = newPolicy;
                FCommonServer.CurrentSession.Add(sessionKey, passwPolicy);
                List<string> scopesList = null;
                // If the list entry is missing or null, a new list is created; if it holds
                // something other than a List<string>, it is replaced by a new list.
                if (FCommonServer.CurrentSession.ContainsKey(policiesListSessionKey) &&
                    (FCommonServer.CurrentSession[policiesListSessionKey] != null))
                {
                    scopesList = FCommonServer.CurrentSession[policiesListSessionKey] as List<string>;
                    if (scopesList == null)
                        scopesList = new List<string>();
                    scopesList.Add(sessionKey);
                    FCommonServer.CurrentSession[policiesListSessionKey] = scopesList;
                }
                else
                {
                    scopesList = new List<string>();
                    scopesList.Add(sessionKey);
                    FCommonServer.CurrentSession.Add(policiesListSessionKey, scopesList);
                }
            }
        }

        /// <summary>
        /// Zwraca IPasswordPolicy z najblizszego zakresu PasswordPolicyScope lub null jeżeli takiego nie byo.
        /// </summary>
        public static IPasswordPolicy CurrentPolicy
        {
            // Returns null when the list is missing, empty or of another type.
            get
            {
                lock (typeof(PasswordPolicyScope))
                {
                    List<string> scopesList = null;
                    if (FCommonServer.CurrentSession.ContainsKey(policiesListSessionKey) &&
                       (FCommonServer.CurrentSession[policiesListSessionKey] != null))
                    {
                        scopesList = FCommonServer.CurrentSession[policiesListSessionKey] as List<string>;
                        if ((scopesList == null) || (scopesList.Count == 0))
                            return null;
                        // Searches from the newest key back and skips keys whose session entry is
                        // gone or is not an IPasswordPolicy. For example, with scopes A then B,
                        // B's policy is returned; after B is disposed, A's is returned; after
                        // both, the list is empty and null is returned.
                        for (int i = scopesList.Count - 1; i > -1; --i)
                        {
                            if (FCommonServer.CurrentSession.ContainsKey(scopesList[i]) &&
                                (FCommonServer.CurrentSession[scopesList[i]] is IPasswordPolicy))
                                return FCommonServer.CurrentSession[scopesList[i]] as IPasswordPolicy;
                        }
                    }
                    return null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag is set in finally, so a second Dispose does nothing even if the session access
        /// threw.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                try
                {
                    lock (typeof(PasswordPolicyScope))
                    {
                        // Removes this scope's policy before its key is taken off the shared list.
                        FCommonServer.CurrentSession.Remove(this.sessionKey);
                        if (FCommonServer.CurrentSession.ContainsKey(policiesListSessionKey) &&
                            (FCommonServer.CurrentSession[policiesListSessionKey] != null))
                        {
                            List<string> scopesList = FCommonServer.CurrentSession[policiesListSessionKey] as List<string>;
                            if (scopesList == null)
                                scopesList = new List<string>();
                            else if (scopesList.Contains(sessionKey))
                                scopesList.Remove(sessionKey);
                            FCommonServer.CurrentSession[policiesListSessionKey] = scopesList;
                        }
                    }
                }
                finally
                {
                    disposed = true;
                }
            }
        }

    }
}
