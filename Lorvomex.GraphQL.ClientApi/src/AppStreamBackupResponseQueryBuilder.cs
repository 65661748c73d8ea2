/*
 * Builds the field selection for the GraphQL type AppStreamBackupResponse, for client code that
 * composes queries. The class gives the generic base builder a fixed type name and a static table
 * of nine field descriptors. For each field it has a With/Except pair: the With method forwards
 * the field name, an optional alias and optional skip and include directives to the base's
 * WithScalarField, and the Except method forwards the name to ExceptField. Every selector returns
 * this builder's own type, so calls chain, as in new
 * AppStreamBackupResponseQueryBuilder().WithStatus().WithBackupId("id"). The shown code never
 * changes the field table after it is built.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// App stream backup response
    /// </summary>
    public class AppStreamBackupResponseQueryBuilder : GraphQlQueryBuilder<AppStreamBackupResponseQueryBuilder>
    {
        
        /// <summary>
        /// Supplies the GraphQL type name to the base class as a fixed literal. It is not derived
        /// from the class name, so renaming the class leaves the query's type name unchanged.
        /// </summary>
        protected override string TypeName
        {
            get
            {
                return "AppStreamBackupResponse";
            }
        }

    /// <summary>
    /// Static and readonly, so this one array is built once and shared by every instance of the
    /// builder. Only ActiveUsers is flagged IsComplex, and no entry names a nested
    /// QueryBuilderType. Each Name here is the same literal that the matching With/Except pair
    /// passes, so renaming a field means changing it in three places.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata {
            Name = "Status"
        },
        new GraphQlFieldMetadata {
            Name = "ErrorMessage"
        },
        new GraphQlFieldMetadata {
            Name = "BackupId"
        },
        new GraphQlFieldMetadata {
            Name = "CompanyId"
        },
        new GraphQlFieldMetadata {
            Name = "TenantId"
        },
        new GraphQlFieldMetadata {
            Name = "ActiveUsers",
            IsComplex = true
        },
        new GraphQlFieldMetadata {
            Name = "Task"
        },
        new GraphQlFieldMetadata {
            Name = "ActiveSessionsLength"
        },
        new GraphQlFieldMetadata {
            Name = "CorrelationId"
        }};

        /// <summary>
        /// Returns the static array itself, typed as IReadOnlyList, so callers see the nine
        /// descriptors in declaration order. The readonly modifier fixes only the array reference,
        /// not its elements.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        /// <summary>
        /// Backup process status
        /// </summary>
        public AppStreamBackupResponseQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Both directive arguments go into a two-element array even when they are null, so a
            // call with all defaults passes an array holding two nulls. The final argument is
            // always null in this file.
            return this.WithScalarField("Status", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Backup process status
        /// </summary>
        public AppStreamBackupResponseQueryBuilder ExceptStatus()
        {
            // Passes only the field name, the same "Status" literal used by WithStatus and by the
            // first metadata entry.
            return this.ExceptField("Status");
        }

        /// <summary>
        /// Backup error message
        /// </summary>
        public AppStreamBackupResponseQueryBuilder WithErrorMessage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // When an alias is given, it is passed through unchanged, so the response carries this
            // field under the alias instead of "ErrorMessage".
            return this.WithScalarField("ErrorMessage", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Backup error message
        /// </summary>
        public AppStreamBackupResponseQueryBuilder ExceptErrorMessage()
        {
            return this.ExceptField("ErrorMessage");
        }

        /// <summary>
        /// AppStream Backup ID
        /// </summary>
        public AppStreamBackupResponseQueryBuilder WithBackupId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("BackupId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// AppStream Backup ID
        /// </summary>
        public AppStreamBackupResponseQueryBuilder ExceptBackupId()
        {
            return this.ExceptField("BackupId");
        }

        /// <summary>
        /// AppStream Company
        /// </summary>
        public AppStreamBackupResponseQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CompanyId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// AppStream Company
        /// </summary>
        public AppStreamBackupResponseQueryBuilder ExceptCompanyId()
        {
            return this.ExceptField("CompanyId");
        }

        /// <summary>
        /// AppStream Tenant
        /// </summary>
        public AppStreamBackupResponseQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("TenantId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// AppStream Tenant
        /// </summary>
        public AppStreamBackupResponseQueryBuilder ExceptTenantId()
        {
            return this.ExceptField("TenantId");
        }

        /// <summary>
        /// AppStream Company active users
        /// </summary>
        public AppStreamBackupResponseQueryBuilder WithActiveUsers(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // ActiveUsers is marked complex in AllFieldMetadata, yet it is added through
            // WithScalarField with no nested builder argument, so no sub-selection can be attached
            // from here.
            return this.WithScalarField("ActiveUsers", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// AppStream Company active users
        /// </summary>
        public AppStreamBackupResponseQueryBuilder ExceptActiveUsers()
        {
            // Excluding works by name alone, so the complex flag on ActiveUsers plays no part in
            // this call.
            return this.ExceptField("ActiveUsers");
        }

        /// <summary>
        /// Backup tasks
        /// </summary>
        public AppStreamBackupResponseQueryBuilder WithTask(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("Task", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Backup tasks
        /// </summary>
        public AppStreamBackupResponseQueryBuilder ExceptTask()
        {
            return this.ExceptField("Task");
        }

        /// <summary>
        /// Company active sessions lenght
        /// </summary>
        public AppStreamBackupResponseQueryBuilder WithActiveSessionsLength(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The skip and include directives are independent optional arguments, so either, both
            // or neither may be supplied.
            return this.WithScalarField("ActiveSessionsLength", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Company active sessions lenght
        /// </summary>
        public AppStreamBackupResponseQueryBuilder ExceptActiveSessionsLength()
        {
            return this.ExceptField("ActiveSessionsLength");
        }

        /// <summary>
        /// Correlation ID
        /// </summary>
        public AppStreamBackupResponseQueryBuilder WithCorrelationId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CorrelationId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Correlation ID
        /// </summary>
        public AppStreamBackupResponseQueryBuilder ExceptCorrelationId()
        {
            // Last of the nine Except methods; each field listed in AllFieldMetadata has exactly
            // one With and one Except method in this class.
            return this.ExceptField("CorrelationId");
        }

        /// <summary>
        /// The only constructor declared. It passes two nulls to the base constructor, so every
        /// instance starts from the same base state before any selector is called.
        /// </summary>
        public AppStreamBackupResponseQueryBuilder() : 
                base(null, null)
        {
        }
    }

}
