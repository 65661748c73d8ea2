/*
 * Registers command interceptors with Entity Framework's global DbInterception and also records
 * them in a static list. The list lets code inside this assembly see which interceptors were added
 * through this class.
 */
using System.Collections.Generic;
using System.Data.Entity.Infrastructure.Interception;

namespace PrilaDex.Common.SQL.DAL
{
    public class DbInterceptions
    {     
        private static List<IDbCommandInterceptor> dbCommandInterceptors = new List<IDbCommandInterceptor>();

        internal static List<IDbCommandInterceptor> DbCommandInterceptors
        {
            get { return dbCommandInterceptors; }
        }

        public static void Add(IDbCommandInterceptor dbCommandInterceptor)
        {
            DbInterception.Add(dbCommandInterceptor);
            // Adding the same interceptor twice leaves two entries in the list. Remove drops only
            // the first matching entry.
            DbCommandInterceptors.Add(dbCommandInterceptor);
        }

        public static void Remove(IDbCommandInterceptor dbCommandInterceptor)
        {
            DbInterception.Remove(dbCommandInterceptor);
            DbCommandInterceptors.Remove(dbCommandInterceptor);
        }
    }
}
