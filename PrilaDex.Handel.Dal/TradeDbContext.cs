using System.Data.Entity;
using PrilaDex.Common.SQL.DAL;
using PrilaDex.Handel.BusinessLayer.Entities;
using PrilaDex.HandelBusinessLayer.Entities;

namespace PrilaDex.Handel.Dal
{
    /// <summary>
    /// Context on the trade (Handel) database: the document types and the KSeF sending overrides
    /// per department and per document type. Raw SQL goes through Database. The database exists
    /// already, so no initializer touches it. Like the common business layer's TradeDbContext it is a
    /// UserDbContext: it opens the company database with the logged-on user's connection.
    /// </summary>
    public class TradeDbContext : UserDbContext, ITradeDbContext
    {
        static TradeDbContext()
        {
            System.Data.Entity.Database.SetInitializer<TradeDbContext>(new NullDatabaseInitializer<TradeDbContext>());
        }

        /// <summary>
        /// Where the entity views cache file is kept; set when an instance is entered and the
        /// shared program-data folder may be written.
        /// </summary>
        public static string ViewsCacheFilePath { get; set; }

        public DbSet<DocumentType> DocumentTypes { get; set; }

        public DbSet<DepartmentKsefSetting> DepartmentKsefSettings { get; set; }

        public DbSet<DocumentTypeKsefSetting> DocumentTypeKsefSettings { get; set; }
    }
}
