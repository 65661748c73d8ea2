namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Builds the selection set for the GraphQL type RoleReadEntity. The generic argument is the
    /// class itself, so chained With and Except calls keep returning RoleReadEntityQueryBuilder.
    /// </summary>
    public class RoleReadEntityQueryBuilder : GraphQlQueryBuilder<RoleReadEntityQueryBuilder>
    {
        /// <summary>
        /// Gets the type name of the underlying GraphQL complex type
        /// </summary>
        protected override string TypeName => "RoleReadEntity";

        /// <summary>
        /// Every field of RoleReadEntity is a scalar, so no entry names a nested builder type. Each
        /// Name here must equal the literal used by its With and Except pair.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Name" },
            new GraphQlFieldMetadata { Name = "SystemType" },
            new GraphQlFieldMetadata { Name = "BusinessName" },
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "CreatedAt" },
            new GraphQlFieldMetadata { Name = "CreatedBy" },
            new GraphQlFieldMetadata { Name = "ModifiedAt" },
            new GraphQlFieldMetadata { Name = "ModifiedBy" }
        };

        /// <summary>
        /// Gets all available fields for the underlying type
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Adds the Name field. The entities name
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two slots, skip then include, and an omitted
            // directive stays null. When both are given, the field is returned only if skip's
            // condition is false and include's is true.
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Name field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }
        /// <summary>
        /// Adds the SystemType field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder WithSystemType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SystemType", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the SystemType field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder ExceptSystemType()
        {
            return ExceptField("SystemType");
        }
        /// <summary>
        /// Adds the BusinessName field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder WithBusinessName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // An alias renames the response key. For example, WithBusinessName("displayName") puts
            // the value under displayName.
            return WithScalarField("BusinessName", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the BusinessName field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder ExceptBusinessName()
        {
            return ExceptField("BusinessName");
        }
        /// <summary>
        /// Adds the Id field. The entities unique identifier
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // These audit field names repeat across builders as separate literals. A change here
            // does not carry over to TenantReadEntityQueryBuilder.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Id field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }
        /// <summary>
        /// Adds the CreatedAt field. The date when the entity was created
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the CreatedAt field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }
        /// <summary>
        /// Adds the CreatedBy field. The user that created this entity
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the CreatedBy field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }
        /// <summary>
        /// Adds the ModifiedAt field. The date the entity was last updated
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the ModifiedAt field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }
        /// <summary>
        /// Adds the ModifiedBy field. The user that last updated the entity
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the ModifiedBy field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public RoleReadEntityQueryBuilder ExceptModifiedBy()
        {
            // The literal must match the catalogue Name exactly, casing included, or it refers to
            // no listed field.
            return ExceptField("ModifiedBy");
        }
        /// <summary>
        /// Creates a new query builder to fetch all available fields of RoleReadEntity
        /// </summary>
        public RoleReadEntityQueryBuilder()
            : base(null, null)
        {
        }
    }
}
