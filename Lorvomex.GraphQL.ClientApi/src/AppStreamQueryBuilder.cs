/*
 * Describes the AppStream GraphQL type for a fluent query builder. Each With method passes a field
 * name, an optional alias and a two-slot skip/include directive array to the inherited
 * WithScalarField or WithObjectField, and each Except method passes the same name to ExceptField.
 * Object fields also take a child builder that the caller has already set up for the nested
 * selection. IsApplicationReady is the one field that also carries an applicationType argument. A
 * static table lists the eleven fields and marks which ones are complex or need parameters.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The class passes its own type as the generic argument, so the inherited helpers return
    /// AppStreamQueryBuilder. That lets every method here hand back their result directly and lets
    /// callers chain calls without casts.
    /// </summary>
    public class AppStreamQueryBuilder : GraphQlQueryBuilder<AppStreamQueryBuilder>
    {
        /// <summary>
        /// The literal "AppStream" is the only place the GraphQL type name appears in this class,
        /// so renaming the schema type means editing just this string.
        /// </summary>
        protected override string TypeName { get { return "AppStream"; } }
        /// <summary>
        /// Returns the single static table rather than a per-instance list, so every
        /// AppStreamQueryBuilder reports the same eleven entries.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }
        /// <summary>
        /// applicationType has no default, unlike the other parameters, so this is the only method
        /// on the builder that a caller cannot call with no arguments. It matches the one table
        /// entry flagged RequiresParameters.
        /// </summary>
        public AppStreamQueryBuilder WithIsApplicationReady(QueryBuilderParameter<string> applicationType, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // A new list is created on each call, so separate calls never share one argument list.
            var arguments = new List<QueryBuilderArgumentInfo>();
            // ArgumentName must be spelled exactly as the schema argument. The caller's
            // QueryBuilderParameter is stored as given, with no conversion here.
            arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = "applicationType", ArgumentValue = applicationType});
            // Only this scalar call passes an argument list as the fourth parameter. The directive
            // array always has two slots, either of which is null when the caller leaves skip or
            // include out.
            return WithScalarField("IsApplicationReady", alias, new GraphQlDirective[] { skip, include }, arguments);
        }
        /// <summary>
        /// Names the field by the same "IsApplicationReady" literal as the With method. No
        /// applicationType is needed to refer to it here.
        /// </summary>
        public AppStreamQueryBuilder ExceptIsApplicationReady()
        {
            return ExceptField("IsApplicationReady");
        }
        /// <summary>
        /// The nested CompanyQueryBuilder is built by the caller and passed in. This method does
        /// not create one.
        /// </summary>
        public AppStreamQueryBuilder WithCompany(CompanyQueryBuilder companyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // WithObjectField takes name, alias, child builder, then directives. Name and alias
            // are both strings, so swapping them would still compile.
            return WithObjectField("Company", alias, companyQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public AppStreamQueryBuilder ExceptCompany()
        {
            return ExceptField("Company");
        }
        public AppStreamQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include });
        }
        public AppStreamQueryBuilder ExceptCompanyId()
        {
            return ExceptField("CompanyId");
        }
        public AppStreamQueryBuilder WithProvisioningStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ProvisioningStatus", alias, new GraphQlDirective[] { skip, include });
        }
        public AppStreamQueryBuilder ExceptProvisioningStatus()
        {
            return ExceptField("ProvisioningStatus");
        }
        /// <summary>
        /// AppStreamSubscriptions and AppStreamDbBackups each take their own builder type, the same
        /// type recorded as QueryBuilderType in their table entries.
        /// </summary>
        public AppStreamQueryBuilder WithAppStreamSubscriptions(AppStreamSubscriptionQueryBuilder appStreamSubscriptionQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AppStreamSubscriptions", alias, appStreamSubscriptionQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public AppStreamQueryBuilder ExceptAppStreamSubscriptions()
        {
            return ExceptField("AppStreamSubscriptions");
        }
        public AppStreamQueryBuilder WithAppStreamDbBackups(AppStreamDbBackupQueryBuilder appStreamDbBackupQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AppStreamDbBackups", alias, appStreamDbBackupQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public AppStreamQueryBuilder ExceptAppStreamDbBackups()
        {
            return ExceptField("AppStreamDbBackups");
        }
        /// <summary>
        /// Id and the four audit fields below follow the same With/Except pattern and differ only
        /// in the literal. A new scalar field is added by copying a pair, changing the literal and
        /// adding a table entry.
        /// </summary>
        public AppStreamQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }
        public AppStreamQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }
        public AppStreamQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }
        public AppStreamQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }
        public AppStreamQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }
        public AppStreamQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }
        public AppStreamQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }
        public AppStreamQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }
        public AppStreamQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }
        public AppStreamQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }
        /// <summary>
        /// This is the only constructor, so every instance starts from the base with both of its
        /// constructor arguments null.
        /// </summary>
        public AppStreamQueryBuilder() : base(null, null)
        {
        }
        

    /// <summary>
    /// The declared length 11 must equal the number of initializer entries, or C# rejects the
    /// declaration at compile time. Adding a field therefore also means raising this count.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[11]
        {
        new GraphQlFieldMetadata
    {
        // Entries without IsComplex or QueryBuilderType describe scalar fields. Complex entries
        // name the builder type that their With method accepts.
        Name = "IsApplicationReady",
        RequiresParameters = true
    },
new GraphQlFieldMetadata
    {
        Name = "Company",
        IsComplex = true,
        QueryBuilderType = typeof(CompanyQueryBuilder)
    },
new GraphQlFieldMetadata
    {
    Name = "CompanyId"
    },
new GraphQlFieldMetadata
    {
    Name = "ProvisioningStatus"
    },
new GraphQlFieldMetadata
    {
        Name = "AppStreamSubscriptions",
        IsComplex = true,
        QueryBuilderType = typeof(AppStreamSubscriptionQueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "AppStreamDbBackups",
        IsComplex = true,
        QueryBuilderType = typeof(AppStreamDbBackupQueryBuilder)
    },
new GraphQlFieldMetadata
    {
    Name = "Id"
    },
new GraphQlFieldMetadata
    {
    Name = "CreatedAt"
    },
new GraphQlFieldMetadata
    {
    Name = "CreatedBy"
    },
new GraphQlFieldMetadata
    {
    Name = "ModifiedAt"
    },
new GraphQlFieldMetadata
    {
    Name = "ModifiedBy"
    }
        };
    }
}
