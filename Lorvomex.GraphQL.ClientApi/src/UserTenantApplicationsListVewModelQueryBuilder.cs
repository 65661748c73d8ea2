using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Defines the fields and parameters for querying <see cref="UserTenantApplicationsListVewModel"/>.
    /// </summary>
    public class UserTenantApplicationsListVewModelQueryBuilder : GraphQlQueryBuilder<UserTenantApplicationsListVewModelQueryBuilder>
    {
        /// <summary>
        /// The type name as specified in the GraphQL schema, i.e. the name of <see cref="UserTenantApplicationsListVewModel"/>.
        /// </summary>
        protected override string TypeName
        {
        	get
        	{
        		// This string is the schema type name and is used exactly as written, so it must
        		// match the server's spelling.
        		return "UserTenantApplicationsListVewModel";
        	}
        }
        
        /// <summary>
        /// Contains metadata about all fields that are available on <see cref="UserTenantApplicationsListVewModel"/>,
        /// where each field metadata contains the name of the field and associated query builder if the field is a complex type, e.g. a class.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserTenantApplicationsListVewModelQueryBuilder WithKey(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two entries, skip then include, and either may be
            // null. "Key" must match the schema and the metadata entry.
            return WithScalarField("Key", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserTenantApplicationsListVewModelQueryBuilder ExceptKey()
        {
            return ExceptField("Key");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserTenantApplicationsListVewModelQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserTenantApplicationsListVewModelQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserTenantApplicationsListVewModelQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal "Id" is shared with ExceptId and the metadata list, and all three must
            // stay identical.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserTenantApplicationsListVewModelQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }
            
        /// <summary>
        /// This type has only scalar fields. There is one entry per With/Except pair, using the
        /// same literals as the methods.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata(){ Name = "Key" },
            new GraphQlFieldMetadata(){ Name = "Name" },
            new GraphQlFieldMetadata(){ Name = "Id" }
        };
    }
}
