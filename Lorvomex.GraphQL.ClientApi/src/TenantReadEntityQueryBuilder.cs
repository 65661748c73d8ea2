namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Builds the selection set for the GraphQL type TenantReadEntity. The generic argument is the
    /// class itself, so every With and Except call returns TenantReadEntityQueryBuilder and a chain
    /// of calls keeps the concrete type.
    /// </summary>
    public class TenantReadEntityQueryBuilder : GraphQlQueryBuilder<TenantReadEntityQueryBuilder>
    {
        /// <summary>
        /// Gets the type name of the underlying GraphQL complex type
        /// </summary>
        protected override string TypeName => "TenantReadEntity";

        /// <summary>
        /// Field catalogue for TenantReadEntity. It is static, so all instances share it. Each Name
        /// must equal the literal used by the matching With and Except pair. Complex entries also
        /// name the builder type that their With method accepts, and the two must stay in step.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Name" },
            new GraphQlFieldMetadata { Name = "SubscriptionNumber" },
            new GraphQlFieldMetadata { Name = "Status" },
            new GraphQlFieldMetadata { Name = "Identifier" },
            new GraphQlFieldMetadata { Name = "IdentifierType" },
            new GraphQlFieldMetadata { Name = "VatNumberUE" },
            new GraphQlFieldMetadata { Name = "Companys", IsComplex = true, QueryBuilderType = typeof(CompanyReadEntityQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Users", IsComplex = true, QueryBuilderType = typeof(UserReadEntityQueryBuilder) },
            new GraphQlFieldMetadata { Name = "DecisionReason" },
            new GraphQlFieldMetadata { Name = "DecisionDate" },
            new GraphQlFieldMetadata { Name = "SourceService" },
            new GraphQlFieldMetadata { Name = "DesktopStatus" },
            new GraphQlFieldMetadata { Name = "Address", IsComplex = true, QueryBuilderType = typeof(AddressReadEntityQueryBuilder) },
            new GraphQlFieldMetadata { Name = "AccountOffice" },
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
        public TenantReadEntityQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two slots, skip first and include second. A directive
            // the caller leaves out stays as a null entry. Under GraphQL rules, when both are
            // given the field is returned only if skip's condition is false and include's is true.
            // For example, skip(if: false) with include(if: true) keeps the field, and every other
            // combination drops it.
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Name field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptName()
        {
            // The literal must match the Name in AllFieldMetadata exactly, casing included.
            // GraphQL field names are case-sensitive, so "name" would not refer to this field.
            return ExceptField("Name");
        }
        /// <summary>
        /// Adds the SubscriptionNumber field. The subscription number
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithSubscriptionNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SubscriptionNumber", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the SubscriptionNumber field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptSubscriptionNumber()
        {
            // Except takes only the field name. No alias or directive is involved in removing a
            // field from the selection.
            return ExceptField("SubscriptionNumber");
        }
        /// <summary>
        /// Adds the Status field. The status
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Status field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptStatus()
        {
            return ExceptField("Status");
        }
        /// <summary>
        /// Adds the Identifier field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // An alias renames the key in the response JSON. For example, WithIdentifier("taxId")
            // returns the value under taxId instead of Identifier.
            return WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Identifier field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptIdentifier()
        {
            return ExceptField("Identifier");
        }
        /// <summary>
        /// Adds the IdentifierType field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the IdentifierType field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptIdentifierType()
        {
            return ExceptField("IdentifierType");
        }
        /// <summary>
        /// Adds the VatNumberUE field. The Vat number (UE)
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithVatNumberUe(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal keeps the upper-case "UE" even though the method is spelled
            // WithVatNumberUe. Changing the literal to match the method's casing would name a
            // different field.
            return WithScalarField("VatNumberUE", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the VatNumberUE field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptVatNumberUe()
        {
            return ExceptField("VatNumberUE");
        }
        /// <summary>
        /// Adds the Companys field.
        /// </summary>
        /// <param name="companyReadEntityQueryBuilder">A query builder for specifying the fields to retrieve for this complex GraphQL type</param>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithCompanys(CompanyReadEntityQueryBuilder companyReadEntityQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Companys is a complex field, so it takes a nested builder that chooses its
            // subfields. The parameter type here must match the QueryBuilderType listed for
            // Companys in AllFieldMetadata.
            return WithObjectField("Companys", alias, companyReadEntityQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Companys field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptCompanys()
        {
            // Exclusion uses the same name as WithCompanys. The nested builder passed there plays
            // no part in removing the field.
            return ExceptField("Companys");
        }
        /// <summary>
        /// Adds the Users field.
        /// </summary>
        /// <param name="userReadEntityQueryBuilder">A query builder for specifying the fields to retrieve for this complex GraphQL type</param>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithUsers(UserReadEntityQueryBuilder userReadEntityQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The UserReadEntityQueryBuilder passed in decides which user fields appear under
            // Users, or under the alias when one is given.
            return WithObjectField("Users", alias, userReadEntityQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Users field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptUsers()
        {
            return ExceptField("Users");
        }
        /// <summary>
        /// Adds the DecisionReason field. Decision reason of lorvomex
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithDecisionReason(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DecisionReason", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the DecisionReason field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptDecisionReason()
        {
            return ExceptField("DecisionReason");
        }
        /// <summary>
        /// Adds the DecisionDate field. Date of the decision
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithDecisionDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DecisionDate", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the DecisionDate field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptDecisionDate()
        {
            return ExceptField("DecisionDate");
        }
        /// <summary>
        /// Adds the SourceService field. The source service
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithSourceService(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SourceService", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the SourceService field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptSourceService()
        {
            return ExceptField("SourceService");
        }
        /// <summary>
        /// Adds the DesktopStatus field. The desktop status
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithDesktopStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DesktopStatus", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the DesktopStatus field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptDesktopStatus()
        {
            return ExceptField("DesktopStatus");
        }
        /// <summary>
        /// Adds the Address field.
        /// </summary>
        /// <param name="addressReadEntityQueryBuilder">A query builder for specifying the fields to retrieve for this complex GraphQL type</param>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithAddress(AddressReadEntityQueryBuilder addressReadEntityQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Address takes its subfields from AddressReadEntityQueryBuilder. An alias renames
            // only the Address key in the response, not the keys inside it.
            return WithObjectField("Address", alias, addressReadEntityQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Address field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptAddress()
        {
            return ExceptField("Address");
        }
        /// <summary>
        /// Adds the AccountOffice field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithAccountOffice(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AccountOffice", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the AccountOffice field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptAccountOffice()
        {
            return ExceptField("AccountOffice");
        }
        /// <summary>
        /// Adds the Id field. The entities unique identifier
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // RoleReadEntity has fields with the same names: Id, CreatedAt, CreatedBy, ModifiedAt
            // and ModifiedBy. Each builder carries its own copy of these literals, so editing one
            // here leaves the other builders unchanged.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Id field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptId()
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
        public TenantReadEntityQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the CreatedAt field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptCreatedAt()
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
        public TenantReadEntityQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the CreatedBy field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptCreatedBy()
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
        public TenantReadEntityQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the ModifiedAt field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptModifiedAt()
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
        public TenantReadEntityQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the ModifiedBy field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public TenantReadEntityQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }
        /// <summary>
        /// Creates a new query builder to fetch all available fields of TenantReadEntity
        /// </summary>
        public TenantReadEntityQueryBuilder()
            : base(null, null)
        {
        }
    }
}
