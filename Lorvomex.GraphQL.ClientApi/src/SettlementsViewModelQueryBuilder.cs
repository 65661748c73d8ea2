/*
 * Selects fields of the SettlementsViewModel GraphQL type: five scalars and the nested Accounts
 * object. Scalar With methods hand the field name, optional alias and skip or include directives
 * to WithScalarField. WithAccounts hands a prepared AccountViewModelQueryBuilder to
 * WithObjectField, which uses it for the Accounts sub-selection. Each Except method removes one
 * field by name, and AllFields exposes the static metadata for all six fields.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class SettlementsViewModelQueryBuilder : GraphQlQueryBuilder<SettlementsViewModelQueryBuilder>
    {
        protected override string TypeName { get; } = "SettlementsViewModel";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// An alias given here is handed to WithScalarField along with the name. In GraphQL an
        /// aliased field comes back under the alias key, not under Id.
        /// </summary>
        public SettlementsViewModelQueryBuilder WithId(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", @alias, new GraphQlDirective[]{skip, include});
        }
        public SettlementsViewModelQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public SettlementsViewModelQueryBuilder WithName(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", @alias, new GraphQlDirective[]{skip, include});
        }
        public SettlementsViewModelQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        public SettlementsViewModelQueryBuilder WithIsRequired(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsRequired", @alias, new GraphQlDirective[]{skip, include});
        }
        public SettlementsViewModelQueryBuilder ExceptIsRequired()
        {
            return ExceptField("IsRequired");
        }

        public SettlementsViewModelQueryBuilder WithInvoiceTypeGroup(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InvoiceTypeGroup", @alias, new GraphQlDirective[]{skip, include});
        }
        public SettlementsViewModelQueryBuilder ExceptInvoiceTypeGroup()
        {
            return ExceptField("InvoiceTypeGroup");
        }

        public SettlementsViewModelQueryBuilder WithSettlementType(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SettlementType", @alias, new GraphQlDirective[]{skip, include});
        }
        public SettlementsViewModelQueryBuilder ExceptSettlementType()
        {
            return ExceptField("SettlementType");
        }

        /// <summary>
        /// Accounts is the only field in this type that needs a nested builder, and its type must
        /// agree with the QueryBuilderType in its metadata entry.
        /// </summary>
        public SettlementsViewModelQueryBuilder WithAccounts(AccountViewModelQueryBuilder accountViewModelQueryBuilder, string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Accounts", @alias, accountViewModelQueryBuilder, new GraphQlDirective[]{skip, include});
        }
        public SettlementsViewModelQueryBuilder ExceptAccounts()
        {
            return ExceptField("Accounts");
        }

        public SettlementsViewModelQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Six entries matching the six With methods. Only Accounts is flagged IsComplex, so code
        /// reading AllFields can tell it apart from the scalars.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata {Name = "Id"},
            new GraphQlFieldMetadata {Name = "Name"},
            new GraphQlFieldMetadata {Name = "IsRequired"},
            new GraphQlFieldMetadata {Name = "InvoiceTypeGroup"},
            new GraphQlFieldMetadata {Name = "SettlementType"},
            new GraphQlFieldMetadata {Name = "Accounts", IsComplex = true, QueryBuilderType = typeof(AccountViewModelQueryBuilder)},
        };
    }
}
