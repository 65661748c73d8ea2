namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Builds the selection set for the GraphQL type ContractorResponse. The generic argument is
    /// the class itself, so chained With and Except calls keep returning
    /// ContractorResponseQueryBuilder.
    /// </summary>
    public class ContractorResponseQueryBuilder : GraphQlQueryBuilder<ContractorResponseQueryBuilder>
    {
        /// <summary>
        /// Gets the type name of the underlying GraphQL complex type
        /// </summary>
        protected override string TypeName => "ContractorResponse";

        /// <summary>
        /// All nine fields are scalars, so no entry carries a builder type. Each Name must match
        /// the literal in its With and Except pair exactly.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "IdentifierType" },
            new GraphQlFieldMetadata { Name = "Identifier" },
            new GraphQlFieldMetadata { Name = "Name" },
            new GraphQlFieldMetadata { Name = "ContractorOriginType" },
            new GraphQlFieldMetadata { Name = "ContractorRelatedType" },
            new GraphQlFieldMetadata { Name = "Street" },
            new GraphQlFieldMetadata { Name = "Place" },
            new GraphQlFieldMetadata { Name = "PostCode" }
        };

        /// <summary>
        /// Gets all available fields for the underlying type
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Adds the Id field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two slots, skip first and include second, and an
            // omitted directive stays a null entry. When both are given, the field is kept only if
            // skip's condition is false and include's is true.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Id field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }
        /// <summary>
        /// Adds the IdentifierType field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the IdentifierType field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder ExceptIdentifierType()
        {
            return ExceptField("IdentifierType");
        }
        /// <summary>
        /// Adds the Identifier field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Identifier and IdentifierType are separate fields. Requesting Identifier alone
            // returns the value without its type.
            return WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Identifier field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder ExceptIdentifier()
        {
            return ExceptField("Identifier");
        }
        /// <summary>
        /// Adds the Name field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // An alias renames the response key. For example, WithName("contractorName") returns
            // the value under contractorName.
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Name field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }
        /// <summary>
        /// Adds the ContractorOriginType field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder WithContractorOriginType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ContractorOriginType", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the ContractorOriginType field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder ExceptContractorOriginType()
        {
            return ExceptField("ContractorOriginType");
        }
        /// <summary>
        /// Adds the ContractorRelatedType field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder WithContractorRelatedType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ContractorRelatedType", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the ContractorRelatedType field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder ExceptContractorRelatedType()
        {
            return ExceptField("ContractorRelatedType");
        }
        /// <summary>
        /// Adds the Street field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder WithStreet(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Street, Place and PostCode are flat scalars on this type, not a nested address
            // object as on TenantReadEntity. Each must be selected separately.
            return WithScalarField("Street", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Street field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder ExceptStreet()
        {
            return ExceptField("Street");
        }
        /// <summary>
        /// Adds the Place field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder WithPlace(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Place", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Place field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder ExceptPlace()
        {
            return ExceptField("Place");
        }
        /// <summary>
        /// Adds the PostCode field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder WithPostCode(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PostCode", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the PostCode field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public ContractorResponseQueryBuilder ExceptPostCode()
        {
            // The literal must match the catalogue Name, casing included. GraphQL field names are
            // case-sensitive.
            return ExceptField("PostCode");
        }
        /// <summary>
        /// Creates a new query builder to fetch all available fields of ContractorResponse
        /// </summary>
        public ContractorResponseQueryBuilder()
            : base(null, null)
        {
        }
    }
}
