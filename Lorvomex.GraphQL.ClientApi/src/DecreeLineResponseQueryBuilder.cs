namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Builds the selection set for the GraphQL type DecreeLineResponse. The generic argument is
    /// the class itself, so chained With and Except calls keep returning
    /// DecreeLineResponseQueryBuilder.
    /// </summary>
    public class DecreeLineResponseQueryBuilder : GraphQlQueryBuilder<DecreeLineResponseQueryBuilder>
    {
        /// <summary>
        /// Gets the type name of the underlying GraphQL complex type
        /// </summary>
        protected override string TypeName => "DecreeLineResponse";

        /// <summary>
        /// Account and Positions are complex entries, and their QueryBuilderType must match the
        /// builder parameter of WithAccount and WithPositions. All the other entries are scalars.
        /// Each Name must equal its With and Except literal.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "AccountNameAndNumber" },
            new GraphQlFieldMetadata { Name = "CategoryId" },
            new GraphQlFieldMetadata { Name = "CategoryMlKey" },
            new GraphQlFieldMetadata { Name = "CategoryName" },
            new GraphQlFieldMetadata { Name = "Account", IsComplex = true, QueryBuilderType = typeof(AccountResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = "CanAccountBeChanged" },
            new GraphQlFieldMetadata { Name = "LineType" },
            new GraphQlFieldMetadata { Name = "AccountType" },
            new GraphQlFieldMetadata { Name = "Value" },
            new GraphQlFieldMetadata { Name = "Positions", IsComplex = true, QueryBuilderType = typeof(PositionDetailsResponseQueryBuilder) }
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
        public DecreeLineResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two slots, skip then include, and an omitted
            // directive stays null. When both are given, the field is returned only if skip's
            // condition is false and include's is true.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Id field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }
        /// <summary>
        /// Adds the AccountNameAndNumber field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder WithAccountNameAndNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // AccountNameAndNumber is a scalar and needs no nested builder. The structured account
            // data comes from the separate complex Account field.
            return WithScalarField("AccountNameAndNumber", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the AccountNameAndNumber field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder ExceptAccountNameAndNumber()
        {
            return ExceptField("AccountNameAndNumber");
        }
        /// <summary>
        /// Adds the CategoryId field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder WithCategoryId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CategoryId", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the CategoryId field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder ExceptCategoryId()
        {
            return ExceptField("CategoryId");
        }
        /// <summary>
        /// Adds the CategoryMlKey field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder WithCategoryMlKey(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // CategoryMlKey, CategoryId and CategoryName are three independent scalars. Selecting
            // one does not bring the others.
            return WithScalarField("CategoryMlKey", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the CategoryMlKey field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder ExceptCategoryMlKey()
        {
            return ExceptField("CategoryMlKey");
        }
        /// <summary>
        /// Adds the CategoryName field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder WithCategoryName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CategoryName", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the CategoryName field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder ExceptCategoryName()
        {
            return ExceptField("CategoryName");
        }
        /// <summary>
        /// Adds the Account field.
        /// </summary>
        /// <param name="accountResponseQueryBuilder">A query builder for specifying the fields to retrieve for this complex GraphQL type</param>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder WithAccount(AccountResponseQueryBuilder accountResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Account takes an AccountResponseQueryBuilder that decides which account subfields
            // are returned. An alias renames only the Account key, not the keys inside it.
            return WithObjectField("Account", alias, accountResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Account field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder ExceptAccount()
        {
            return ExceptField("Account");
        }
        /// <summary>
        /// Adds the CanAccountBeChanged field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder WithCanAccountBeChanged(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // An alias renames the response key. For example, WithCanAccountBeChanged("editable")
            // returns the value under editable.
            return WithScalarField("CanAccountBeChanged", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the CanAccountBeChanged field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder ExceptCanAccountBeChanged()
        {
            return ExceptField("CanAccountBeChanged");
        }
        /// <summary>
        /// Adds the LineType field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder WithLineType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("LineType", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the LineType field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder ExceptLineType()
        {
            return ExceptField("LineType");
        }
        /// <summary>
        /// Adds the AccountType field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder WithAccountType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AccountType", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the AccountType field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder ExceptAccountType()
        {
            return ExceptField("AccountType");
        }
        /// <summary>
        /// Adds the Value field. The name of the field on the Decree position
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder WithValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Value is a scalar field, so only an alias and directives apply to it.
            return WithScalarField("Value", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Value field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder ExceptValue()
        {
            return ExceptField("Value");
        }
        /// <summary>
        /// Adds the Positions field.
        /// </summary>
        /// <param name="positionDetailsResponseQueryBuilder">A query builder for specifying the fields to retrieve for this complex GraphQL type</param>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder WithPositions(PositionDetailsResponseQueryBuilder positionDetailsResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Positions takes a PositionDetailsResponseQueryBuilder. That builder's own selection
            // decides which fields each position carries in the response.
            return WithObjectField("Positions", alias, positionDetailsResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Positions field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public DecreeLineResponseQueryBuilder ExceptPositions()
        {
            // Exclusion needs only the field name. The nested builder given to WithPositions is
            // not involved.
            return ExceptField("Positions");
        }
        /// <summary>
        /// Creates a new query builder to fetch all available fields of DecreeLineResponse
        /// </summary>
        public DecreeLineResponseQueryBuilder()
            : base(null, null)
        {
        }
    }
}
