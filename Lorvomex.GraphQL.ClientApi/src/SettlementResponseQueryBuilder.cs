/*
 * Builds the selection for a SettlementResponse, all seven of whose fields are scalars. Every With
 * method forwards its PascalCase name, an optional alias and a two-slot skip/include array to
 * WithScalarField, so none takes a nested builder. Every Except method forwards the same literal
 * to ExceptField. The three account fields are separate scalars here, not a nested object.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class SettlementResponseQueryBuilder : GraphQlQueryBuilder<SettlementResponseQueryBuilder>
    {
        /// <summary>
        /// No entry sets IsComplex or QueryBuilderType. The seven Name strings must keep the exact
        /// casing of the literals used in the methods below.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = { new GraphQlFieldMetadata { Name = "Id" }, new GraphQlFieldMetadata { Name = "Name" }, new GraphQlFieldMetadata { Name = "IsRequired" }, new GraphQlFieldMetadata { Name = "SettlementType" }, new GraphQlFieldMetadata { Name = "AccountId" }, new GraphQlFieldMetadata { Name = "AccountName" }, new GraphQlFieldMetadata { Name = "AccountNumber" } };

        protected override string TypeName { get; } = "SettlementResponse";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// Skip goes in the first slot and include in the second, and either may be null. WithId()
        /// sends "Id", a null alias and { null, null }.
        /// </summary>
        public SettlementResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public SettlementResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public SettlementResponseQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public SettlementResponseQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// IsRequired is selected like any other scalar, with the same alias and directive
        /// handling.
        /// </summary>
        public SettlementResponseQueryBuilder WithIsRequired(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsRequired", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public SettlementResponseQueryBuilder ExceptIsRequired()
        {
            return ExceptField("IsRequired");
        }

        public SettlementResponseQueryBuilder WithSettlementType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SettlementType", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public SettlementResponseQueryBuilder ExceptSettlementType()
        {
            return ExceptField("SettlementType");
        }

        /// <summary>
        /// AccountId, AccountName and AccountNumber each have their own With and Except pair, so
        /// any of them can be selected without the others.
        /// </summary>
        public SettlementResponseQueryBuilder WithAccountId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AccountId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public SettlementResponseQueryBuilder ExceptAccountId()
        {
            return ExceptField("AccountId");
        }

        public SettlementResponseQueryBuilder WithAccountName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AccountName", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public SettlementResponseQueryBuilder ExceptAccountName()
        {
            return ExceptField("AccountName");
        }

        /// <summary>
        /// WithAccountNumber("number") sends "AccountNumber" with alias "number" and { null, null
        /// }.
        /// </summary>
        public SettlementResponseQueryBuilder WithAccountNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AccountNumber", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public SettlementResponseQueryBuilder ExceptAccountNumber()
        {
            return ExceptField("AccountNumber");
        }
    }
}
