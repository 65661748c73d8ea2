/*
 * Carries the target database into a cancellable event; handlers veto by setting Cancel, or by
 * calling CancelWithReason, which also stores the explanation.
 */
using System.ComponentModel;

namespace PrilaDex.Database.Interfaces
{
    public class CancelDatabaseEventArgs : CancelEventArgs
    {
        public CancelDatabaseEventArgs(IDatabaseIndicator database)
        {
            Database = database;
        }

        public IDatabaseIndicator Database { get; set; }

        public string CancelReason { get; set; }

        public void CancelWithReason(string reason)
        {
            Cancel = true;
            CancelReason = reason;
        }
    }
}
