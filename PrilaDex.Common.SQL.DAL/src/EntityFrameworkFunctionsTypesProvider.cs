/*
 * Exposes Entity Framework's DbFunctions and SqlFunctions types as static Type values for use
 * through reflection.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.SqlServer;

namespace PrilaDex.Common.SQL.DAL
{
    public static class EntityFrameworkFunctionsTypesProvider
    {
        public static Type DbFunctionsType = typeof(DbFunctions);

        public static Type SqlFunctionsType = typeof(SqlFunctions);
    }
}
