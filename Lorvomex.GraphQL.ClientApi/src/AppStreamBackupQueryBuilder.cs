using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Defines the fields and parameters for querying <see cref="AppStreamBackup"/>.
    /// </summary>
    public class AppStreamBackupQueryBuilder : GraphQlQueryBuilder<AppStreamBackupQueryBuilder>
    {
        /// <summary>
        /// The type name as specified in the GraphQL schema, i.e. the name of <see cref="AppStreamBackup"/>.
        /// </summary>
        protected override string TypeName
        {
        	get
        	{
        		// This string is the schema type name and must match the server exactly. Both the
        		// doc reference and this string change if the type is renamed.
        		return "AppStreamBackup";
        	}
        }
        
        /// <summary>
        /// Contains metadata about all fields that are available on <see cref="AppStreamBackup"/>,
        /// where each field metadata contains the name of the field and associated query builder if the field is a complex type, e.g. a class.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public AppStreamBackupQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always holds two entries, skip first and include second, and
            // either can be null. Keep this literal in step with ExceptStatus and the "Status"
            // metadata entry.
            return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public AppStreamBackupQueryBuilder ExceptStatus()
        {
            return ExceptField("Status");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public AppStreamBackupQueryBuilder WithBackupDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // "BackupDate" and "Time" are two separate schema fields, each with its own method
            // pair and metadata entry.
            return WithScalarField("BackupDate", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public AppStreamBackupQueryBuilder ExceptBackupDate()
        {
            return ExceptField("BackupDate");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public AppStreamBackupQueryBuilder WithTaskId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TaskId", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public AppStreamBackupQueryBuilder ExceptTaskId()
        {
            return ExceptField("TaskId");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public AppStreamBackupQueryBuilder WithTime(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Time", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public AppStreamBackupQueryBuilder ExceptTime()
        {
            return ExceptField("Time");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public AppStreamBackupQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public AppStreamBackupQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }
        
        /// <summary>
        /// Adds the specified complex (object) field to the query, allowing sub-querying fields on the object using the specified query builder.
        /// </summary>
        /// <param name="appStreamRestoreQueryBuilder">A query builder allowing to further sub-querying fields from the complex object</param>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public AppStreamBackupQueryBuilder WithAppStreamRestores(AppStreamRestoreQueryBuilder appStreamRestoreQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The sub-builder passed here chooses which AppStreamRestores fields are fetched. Its
            // type matches the QueryBuilderType recorded for this field in AllFieldMetadata.
            return WithObjectField("AppStreamRestores", alias, appStreamRestoreQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified complex (object) field from the query, so that sub-fields are neither queried.
        /// </summary>
        public AppStreamBackupQueryBuilder ExceptAppStreamRestores()
        {
            return ExceptField("AppStreamRestores");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public AppStreamBackupQueryBuilder WithBackupId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // BackupId comes after AppStreamRestores in the metadata list as well, so the method
            // order and the list order match here.
            return WithScalarField("BackupId", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public AppStreamBackupQueryBuilder ExceptBackupId()
        {
            return ExceptField("BackupId");
        }
            
        /// <summary>
        /// There are seven entries, one for each With/Except pair, and they use the same literals
        /// as the methods. AppStreamRestores is the only complex entry, and its builder type must
        /// match the parameter type of WithAppStreamRestores.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata(){ Name = "Status" },
            new GraphQlFieldMetadata(){ Name = "BackupDate" },
            new GraphQlFieldMetadata(){ Name = "TaskId" },
            new GraphQlFieldMetadata(){ Name = "Time" },
            new GraphQlFieldMetadata(){ Name = "CreatedBy" },
            new GraphQlFieldMetadata(){ Name = "AppStreamRestores", IsComplex = true, QueryBuilderType = typeof(AppStreamRestoreQueryBuilder) },
            new GraphQlFieldMetadata(){ Name = "BackupId" }
        };
    }
}
