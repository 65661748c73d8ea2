namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Builds the selection set for the GraphQL type AutoPostingOfInvoicesSettingResponse. The
    /// generic argument is the class itself, so chained calls keep returning
    /// AutoPostingOfInvoicesSettingResponseQueryBuilder.
    /// </summary>
    public class AutoPostingOfInvoicesSettingResponseQueryBuilder : GraphQlQueryBuilder<AutoPostingOfInvoicesSettingResponseQueryBuilder>
    {
        /// <summary>
        /// Gets the type name of the underlying GraphQL complex type
        /// </summary>
        protected override string TypeName => "AutoPostingOfInvoicesSettingResponse";

        /// <summary>
        /// All five fields are scalars. Each Name must match the literal in its With and Except
        /// pair exactly, casing included.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "SettingId" },
            new GraphQlFieldMetadata { Name = "SettingType" },
            new GraphQlFieldMetadata { Name = "IsActive" },
            new GraphQlFieldMetadata { Name = "ModifiedAt" },
            new GraphQlFieldMetadata { Name = "ModifiedBy" }
        };

        /// <summary>
        /// Gets all available fields for the underlying type
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Adds the SettingId field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public AutoPostingOfInvoicesSettingResponseQueryBuilder WithSettingId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two slots, skip first and include second, and an
            // omitted directive stays a null entry. When both are given, the field is kept only if
            // skip's condition is false and include's is true.
            return WithScalarField("SettingId", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the SettingId field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public AutoPostingOfInvoicesSettingResponseQueryBuilder ExceptSettingId()
        {
            return ExceptField("SettingId");
        }
        /// <summary>
        /// Adds the SettingType field. The Name of the setting that is toggled.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public AutoPostingOfInvoicesSettingResponseQueryBuilder WithSettingType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SettingType", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the SettingType field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public AutoPostingOfInvoicesSettingResponseQueryBuilder ExceptSettingType()
        {
            return ExceptField("SettingType");
        }
        /// <summary>
        /// Adds the IsActive field. The Active state
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public AutoPostingOfInvoicesSettingResponseQueryBuilder WithIsActive(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // An alias renames the response key. For example, WithIsActive("enabled") returns the
            // value under enabled instead of IsActive.
            return WithScalarField("IsActive", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the IsActive field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public AutoPostingOfInvoicesSettingResponseQueryBuilder ExceptIsActive()
        {
            return ExceptField("IsActive");
        }
        /// <summary>
        /// Adds the ModifiedAt field. The Date of modification.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public AutoPostingOfInvoicesSettingResponseQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the ModifiedAt field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public AutoPostingOfInvoicesSettingResponseQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }
        /// <summary>
        /// Adds the ModifiedBy field. ModifiedBy.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public AutoPostingOfInvoicesSettingResponseQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literals ModifiedAt and ModifiedBy also appear in other builders as separate
            // copies. Editing them here does not change those builders.
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the ModifiedBy field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public AutoPostingOfInvoicesSettingResponseQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }
        /// <summary>
        /// Creates a new query builder to fetch all available fields of AutoPostingOfInvoicesSettingResponse
        /// </summary>
        public AutoPostingOfInvoicesSettingResponseQueryBuilder()
            : base(null, null)
        {
        }
    }
}
