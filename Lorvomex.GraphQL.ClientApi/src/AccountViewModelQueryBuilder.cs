/*
 * Builds GraphQL selection sets for the AccountViewModel type through chained calls, each adding
 * or dropping one field and returning a builder of this same type. Scalar fields go through
 * WithScalarField. Object fields go through WithObjectField with a nested builder that the caller
 * fills first. ExceptField removes a field by name. All three come from the GraphQlQueryBuilder
 * base. The static AllFieldMetadata table lists the same twelve names, marks the three object
 * fields as complex with the builder type for each, and is exposed through AllFields.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class
        AccountViewModelQueryBuilder : GraphQlQueryBuilder<AccountViewModelQueryBuilder>
    {
        /// <summary>
        /// Schema type name that the base class reads through this override; it is the GraphQL name
        /// of the type, so it must match the server schema rather than the C# class name.
        /// </summary>
        protected override string TypeName { get { return "AccountViewModel"; } }

        /// <summary>
        /// Returns the shared static table itself rather than building a new list, so every
        /// instance of this builder reports the same twelve entries in declaration order.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        /// <summary>
        /// The field name is a literal string that must match the schema's casing. A non-null alias
        /// renames the field in the GraphQL response, so WithId("accountId") returns the value
        /// under the key accountId. skip and include are both placed in the directive array even
        /// when null, and the base class receives them as is.
        /// </summary>
        public AccountViewModelQueryBuilder WithId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Uses the same literal as WithId, so the two strings must stay in step with each other
        /// and with the Id entry in AllFieldMetadata.
        /// </summary>
        public AccountViewModelQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public AccountViewModelQueryBuilder WithName(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        public AccountViewModelQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        public AccountViewModelQueryBuilder WithNumber(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Number", alias, new GraphQlDirective[] { skip, include });
        }

        public AccountViewModelQueryBuilder ExceptNumber()
        {
            return ExceptField("Number");
        }

        public AccountViewModelQueryBuilder WithFinancialYearId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("FinancialYearId", alias, new GraphQlDirective[] { skip, include });
        }

        public AccountViewModelQueryBuilder ExceptFinancialYearId()
        {
            return ExceptField("FinancialYearId");
        }

        public AccountViewModelQueryBuilder WithIsFinal(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("IsFinal", alias, new GraphQlDirective[] { skip, include });
        }

        public AccountViewModelQueryBuilder ExceptIsFinal()
        {
            return ExceptField("IsFinal");
        }

        public AccountViewModelQueryBuilder WithIsDisabled(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("IsDisabled", alias, new GraphQlDirective[] { skip, include });
        }

        public AccountViewModelQueryBuilder ExceptIsDisabled()
        {
            return ExceptField("IsDisabled");
        }

        public AccountViewModelQueryBuilder WithAccountType(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("AccountType", alias, new GraphQlDirective[] { skip, include });
        }

        public AccountViewModelQueryBuilder ExceptAccountType()
        {
            return ExceptField("AccountType");
        }

        public AccountViewModelQueryBuilder WithParentId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("ParentId", alias, new GraphQlDirective[] { skip, include });
        }

        public AccountViewModelQueryBuilder ExceptParentId()
        {
            return ExceptField("ParentId");
        }

        public AccountViewModelQueryBuilder WithCompanyId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include });
        }

        public AccountViewModelQueryBuilder ExceptCompanyId()
        {
            return ExceptField("CompanyId");
        }

        /// <summary>
        /// Recursive object field: the nested builder is of this same class, so each nested builder
        /// adds one more level of child accounts to the request. Depth is bounded only by how many
        /// builders the caller nests.
        /// </summary>
        public AccountViewModelQueryBuilder WithChildren(AccountViewModelQueryBuilder accountViewModelQueryBuilder, string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithObjectField("Children", alias, accountViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public AccountViewModelQueryBuilder ExceptChildren()
        {
            return ExceptField("Children");
        }

        /// <summary>
        /// Categories and Settlements take builders of other types, matching the QueryBuilderType
        /// recorded for each in AllFieldMetadata; the nested builder's own selection decides which
        /// subfields come back.
        /// </summary>
        public AccountViewModelQueryBuilder WithCategories(CategoryViewModelQueryBuilder categoryViewModelQueryBuilder, string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithObjectField("Categories", alias, categoryViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public AccountViewModelQueryBuilder ExceptCategories()
        {
            return ExceptField("Categories");
        }

        public AccountViewModelQueryBuilder WithSettlements(SettlementsViewModelQueryBuilder settlementsViewModelQueryBuilder, string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithObjectField("Settlements", alias, settlementsViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public AccountViewModelQueryBuilder ExceptSettlements()
        {
            return ExceptField("Settlements");
        }
        /// <summary>
        /// Holds one entry per With method, in the same order. Scalar entries carry only a name.
        /// Children, Categories and Settlements set IsComplex and name the builder type that can
        /// select their subfields. Renaming a field means changing its literal here and in both its
        /// With and Except methods.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata(){ Name="Id"}, new GraphQlFieldMetadata(){ Name="Name"}, new GraphQlFieldMetadata(){ Name="Number"}, new GraphQlFieldMetadata(){ Name="FinancialYearId"}, new GraphQlFieldMetadata(){ Name="IsFinal"}, new GraphQlFieldMetadata(){ Name="IsDisabled"}, new GraphQlFieldMetadata(){ Name="AccountType"}, new GraphQlFieldMetadata(){ Name="ParentId"}, new GraphQlFieldMetadata(){ Name="CompanyId"}, new GraphQlFieldMetadata(){ Name="Children", IsComplex = true, QueryBuilderType = typeof(AccountViewModelQueryBuilder)}, new GraphQlFieldMetadata(){ Name="Categories", IsComplex = true, QueryBuilderType = typeof(CategoryViewModelQueryBuilder)}, new GraphQlFieldMetadata(){ Name="Settlements", IsComplex = true, QueryBuilderType = typeof(SettlementsViewModelQueryBuilder)}, 
        };
    }
}
