using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Defines the fields and parameters for querying <see cref="Address"/>.
    /// </summary>
    public class AddressQueryBuilder : GraphQlQueryBuilder<AddressQueryBuilder>
    {
        /// <summary>
        /// The type name as specified in the GraphQL schema, i.e. the name of <see cref="Address"/>.
        /// </summary>
        protected override string TypeName
        {
        	get
        	{
        		// This string is the schema type name and must match the server's spelling
        		// exactly.
        		return "Address";
        	}
        }
        
        /// <summary>
        /// Contains metadata about all fields that are available on <see cref="Address"/>,
        /// where each field metadata contains the name of the field and associated query builder if the field is a complex type, e.g. a class.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public AddressQueryBuilder WithAddressLine(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two entries, skip then include, and either may be
            // null. "AddressLine" must match the schema and the metadata entry.
            return WithScalarField("AddressLine", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public AddressQueryBuilder ExceptAddressLine()
        {
            return ExceptField("AddressLine");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public AddressQueryBuilder WithZipCode(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal "ZipCode" must be kept identical in WithZipCode, ExceptZipCode and
            // AllFieldMetadata.
            return WithScalarField("ZipCode", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public AddressQueryBuilder ExceptZipCode()
        {
            return ExceptField("ZipCode");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public AddressQueryBuilder WithCity(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("City", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public AddressQueryBuilder ExceptCity()
        {
            return ExceptField("City");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public AddressQueryBuilder WithState(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // State and Country are separate scalar fields, each with its own method pair and
            // metadata entry.
            return WithScalarField("State", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public AddressQueryBuilder ExceptState()
        {
            return ExceptField("State");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public AddressQueryBuilder WithCountry(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Country", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public AddressQueryBuilder ExceptCountry()
        {
            return ExceptField("Country");
        }
            
        /// <summary>
        /// All five fields are scalar, so no entry sets IsComplex. The names match the method
        /// literals in the same order.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata(){ Name = "AddressLine" },
            new GraphQlFieldMetadata(){ Name = "ZipCode" },
            new GraphQlFieldMetadata(){ Name = "City" },
            new GraphQlFieldMetadata(){ Name = "State" },
            new GraphQlFieldMetadata(){ Name = "Country" }
        };
    }
}
