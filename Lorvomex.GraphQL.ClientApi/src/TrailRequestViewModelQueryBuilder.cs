using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Defines the fields and parameters for querying <see cref="TrailRequestViewModel"/>.
    /// </summary>
    public class TrailRequestViewModelQueryBuilder : GraphQlQueryBuilder<TrailRequestViewModelQueryBuilder>
    {
        /// <summary>
        /// The type name as specified in the GraphQL schema, i.e. the name of <see cref="TrailRequestViewModel"/>.
        /// </summary>
        protected override string TypeName
        {
        	get
        	{
        		// This string is the schema type name and is used exactly as written. It must
        		// match the class name the server exposes, character for character.
        		return "TrailRequestViewModel";
        	}
        }
        
        /// <summary>
        /// Contains metadata about all fields that are available on <see cref="TrailRequestViewModel"/>,
        /// where each field metadata contains the name of the field and associated query builder if the field is a complex type, e.g. a class.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TrailRequestViewModelQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two slots, skip then include, and either may be null.
            // "TenantId" must match the schema and the metadata entry below.
            return WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TrailRequestViewModelQueryBuilder ExceptTenantId()
        {
            return ExceptField("TenantId");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TrailRequestViewModelQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TrailRequestViewModelQueryBuilder ExceptCompanyId()
        {
            return ExceptField("CompanyId");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TrailRequestViewModelQueryBuilder WithCloudModule(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal "CloudModule" must be kept identical in WithCloudModule,
            // ExceptCloudModule and AllFieldMetadata.
            return WithScalarField("CloudModule", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TrailRequestViewModelQueryBuilder ExceptCloudModule()
        {
            return ExceptField("CloudModule");
        }
            
        /// <summary>
        /// All three fields are scalar, so no entry sets IsComplex or QueryBuilderType. Each name
        /// matches the literal in its With/Except pair.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata(){ Name = "TenantId" },
            new GraphQlFieldMetadata(){ Name = "CompanyId" },
            new GraphQlFieldMetadata(){ Name = "CloudModule" }
        };
    }
}
