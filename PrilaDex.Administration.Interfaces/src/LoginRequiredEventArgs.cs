/*
 * Event data for an application login request. It carries the server, the database, credentials as
 * plain strings and an integrated-login flag.
 */
using System;

namespace PrilaDex.Administration.Interfaces
{
    public class LoginRequiredEventArgs : EventArgs
    {
        public string Server { get; set; }
        public string Database { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IntegratedLogin { get; set; }
    }
}
