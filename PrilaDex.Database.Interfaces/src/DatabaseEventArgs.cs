/*
 * Event data that hands subscribers the database an operation acted on, without any cancel flag.
 */
using System;

namespace PrilaDex.Database.Interfaces
{
    public class DatabaseEventArgs : EventArgs
    {
        public DatabaseEventArgs(IDatabaseIndicator database)
        {
            Database = database;
        }

        public IDatabaseIndicator Database { get; set; }
    }
}
