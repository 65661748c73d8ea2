/*
 * Describes which fields of an AppStreamDbRestore object a GraphQL query asks for. A caller
 * creates the builder, then chains With calls to add fields and Except calls to drop them. Every
 * such method returns AppStreamDbRestoreQueryBuilder through the generic base, so the chain keeps
 * its concrete type. Eight fields go through WithScalarField by name alone, while
 * AppStreamDbBackup goes through WithObjectField with a child builder that picks its sub-fields.
 * The static AllFieldMetadata table is shared by all instances and exposed through AllFields; it
 * lists the same nine names and flags which one is complex.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Selection builder for AppStreamDbRestore; the linked backup can be fetched as a nested
    /// object or as its Id alone.
    /// </summary>
    public class AppStreamDbRestoreQueryBuilder : GraphQlQueryBuilder<AppStreamDbRestoreQueryBuilder>
    {
        /// <summary>
        /// Must match the schema type name exactly.
        /// </summary>
        protected override string TypeName { get; } = "AppStreamDbRestore";

        /// <summary>
        /// Expression-bodied, so each read hands back the one static array rather than a
        /// per-instance list; its nine entries follow the order of the With methods below.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Needs an AppStreamDbBackupQueryBuilder to choose the backup fields, since an object
        /// field must have a sub-selection.
        /// </summary>
        public AppStreamDbRestoreQueryBuilder WithAppStreamDbBackup(AppStreamDbBackupQueryBuilder appStreamDbBackupQueryBuilder, string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Skip and include default to null and go into the array as given, so a call with
            // neither yields a two-element array of nulls. In GraphQL a field is returned only
            // when skip is not true and include is not false, so passing both lets either one
            // suppress the field.
            return WithObjectField("AppStreamDbBackup", @alias, appStreamDbBackupQueryBuilder, new GraphQlDirective[]{skip, include});
        }
        /// <summary>
        /// Takes no alias or child builder, so it names the field only by its schema name.
        /// </summary>
        public AppStreamDbRestoreQueryBuilder ExceptAppStreamDbBackup()
        {
            return ExceptField("AppStreamDbBackup");
        }

        /// <summary>
        /// Returns the backup key as a plain scalar, so a query can link a restore to its backup
        /// without a sub-selection. With an alias such as "backupKey", the value appears in the
        /// response under that key instead of AppStreamDbBackupId.
        /// </summary>
        public AppStreamDbRestoreQueryBuilder WithAppStreamDbBackupId(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AppStreamDbBackupId", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamDbRestoreQueryBuilder ExceptAppStreamDbBackupId()
        {
            return ExceptField("AppStreamDbBackupId");
        }

        /// <summary>
        /// TaskId and Status are plain scalars; their value types come from the schema, and this
        /// builder only sends the names.
        /// </summary>
        public AppStreamDbRestoreQueryBuilder WithTaskId(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TaskId", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamDbRestoreQueryBuilder ExceptTaskId()
        {
            return ExceptField("TaskId");
        }

        public AppStreamDbRestoreQueryBuilder WithStatus(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Status", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamDbRestoreQueryBuilder ExceptStatus()
        {
            return ExceptField("Status");
        }

        /// <summary>
        /// Id and the four audit fields below follow the same scalar pattern as the methods above;
        /// only the name strings differ.
        /// </summary>
        public AppStreamDbRestoreQueryBuilder WithId(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamDbRestoreQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public AppStreamDbRestoreQueryBuilder WithCreatedAt(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamDbRestoreQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public AppStreamDbRestoreQueryBuilder WithCreatedBy(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamDbRestoreQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public AppStreamDbRestoreQueryBuilder WithModifiedAt(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamDbRestoreQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        /// <summary>
        /// ModifiedBy is last in both the method list and AllFieldMetadata, which keeps the two in
        /// the same order.
        /// </summary>
        public AppStreamDbRestoreQueryBuilder WithModifiedBy(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamDbRestoreQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Passes null for both base arguments, so this builder has no operation name or parameters
        /// of its own.
        /// </summary>
        public AppStreamDbRestoreQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Field names must stay identical to the strings in the methods above, or selections and
        /// exclusions will not line up.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata {Name = "AppStreamDbBackup", IsComplex = true, QueryBuilderType = typeof(AppStreamDbBackupQueryBuilder)},
            new GraphQlFieldMetadata {Name = "AppStreamDbBackupId"},
            new GraphQlFieldMetadata {Name = "TaskId"},
            new GraphQlFieldMetadata {Name = "Status"},
            new GraphQlFieldMetadata {Name = "Id"},
            new GraphQlFieldMetadata {Name = "CreatedAt"},
            new GraphQlFieldMetadata {Name = "CreatedBy"},
            new GraphQlFieldMetadata {Name = "ModifiedAt"},
            new GraphQlFieldMetadata {Name = "ModifiedBy"},
        };
    }
}
