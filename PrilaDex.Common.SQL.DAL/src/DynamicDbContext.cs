/*
 * Entity Framework context whose single entity type T is bound at run time to the table and schema
 * given to the constructor, so one CLR type can read different tables. The model cache key
 * includes schema and table, so each pair gets its own model built by OnModelCreating. Queries are
 * returned untracked through the IDynamicDbBase methods. Setting IdsFilterQuery or Parameters
 * calls JoinIdsFilterAndParametersQueryInterceptor.Initialize before the value is stored.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.Common.SQL.DAL.DynamicDataAccess;
using Lorvomex.Common.Defs;

namespace PrilaDex.Common.SQL.DAL
{
    using System.Reflection;

    public class DynamicDbContext<T> : UserDbContext, IDynamicDbBase, IDbModelCacheKeyProvider where T : class
    {
        private string keyFieldName = "Id";

        static DynamicDbContext()
        {
            // A null initializer turns off database creation and checking. The static constructor
            // runs once for each closed generic type, so each T gets this setting.
            System.Data.Entity.Database.SetInitializer<DynamicDbContext<T>>(null);
        }

        public DbSet<T> DynamicDbSetProperty { get; set; }

        public string TableName { get; set; }

        public string SchemaName { get; set; }

        public string KeyFieldName
        {
            get
            {
                return this.keyFieldName;
            }

            set
            {
                // Blank or whitespace values are ignored, so the key name stays at Id or at its
                // last non-blank value.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    this.keyFieldName = value;
                }
            }
        }

        private string idsFilterQuery;

        private object[] parameters;

        public string IdsFilterQuery
        {
            get { return idsFilterQuery; }
            set 
            {
                JoinIdsFilterAndParametersQueryInterceptor.Initialize();
                idsFilterQuery = value; 
            }
        }

        public object[] Parameters
        {
            get { return parameters; }
            set 
            {
                JoinIdsFilterAndParametersQueryInterceptor.Initialize();
                parameters = value; 
            }
        }

        public DynamicDbContext(string tableName, string schemaName, object[] parameters)
            : base(false) // setTimeOut = false
        {
            TableName = tableName;
            SchemaName = schemaName;
            Parameters = parameters;
            SetExecuteCommandTimeout();
        }

        /// <summary>
        /// Without schema and table in this key, Entity Framework would reuse the first model built
        /// for this context type and ignore later table names. Example: schema dbo and table Items
        /// give FullName|dbo|Items.
        /// </summary>
        string IDbModelCacheKeyProvider.CacheKey
        {
            get { return string.Format("{0}|{1}|{2}", GetType().FullName, SchemaName, TableName); }
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // DbModelBuilder.Entity<T>() is invoked through reflection, and then
            // ToTable(tableName, schemaName) is invoked on the configuration it returns. This runs
            // only when no model is cached for the key, which is why the constructor sets both
            // names first.
            var cfg = typeof(DbModelBuilder).GetMethod("Entity").MakeGenericMethod(typeof(T)).Invoke(modelBuilder, null);
            cfg.GetType().InvokeMember("ToTable", BindingFlags.InvokeMethod, null, cfg, new object[] { TableName, SchemaName });

            base.OnModelCreating(modelBuilder);
        }

        public IQueryable GetIQuerable()
        {
            return DynamicDbSetProperty.AsNoTracking();
        }

        public IQueryable<object> GetDynamicIQuerable()
        {
            return DynamicDbSetProperty.AsNoTracking();
        }

        public Type GetDynamicType()
        {
            return typeof(T);
        }

        /// <summary>
        /// base.Dispose() here resolves to UserDbContext's public Dispose, which unhooks the
        /// connection event before the context is disposed.
        /// </summary>
        void IDisposable.Dispose()
        {
            base.Dispose();
        }
    }
}
