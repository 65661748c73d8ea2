/*
 * Selects fields of the ContractorDtoModel type, whose only field is IssuerSupplierType: the With
 * method adds it with an optional alias and skip/include directives through the base builder, the
 * Except method removes it, and AllFields returns the one-entry metadata array.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ContractorDtoModelQueryBuilder : GraphQlQueryBuilder<ContractorDtoModelQueryBuilder>
    {
        protected override string TypeName => "ContractorDtoModel";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        public ContractorDtoModelQueryBuilder WithIssuerSupplierType(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("IssuerSupplierType", alias, new GraphQlDirective[] {skip, include});
        }

        public ContractorDtoModelQueryBuilder ExceptIssuerSupplierType()
        {
            return ExceptField("IssuerSupplierType");
        }

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "IssuerSupplierType" },
        };
    }
}
