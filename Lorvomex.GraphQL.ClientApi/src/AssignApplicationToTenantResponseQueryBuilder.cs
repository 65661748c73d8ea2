/*
 * Builds selections for the AssignApplicationToTenantResponse GraphQL type, which exposes the
 * single scalar field Success. WithSuccess passes the name, an optional alias and the skip and
 * include directives, packed into one array, to WithScalarField. ExceptSuccess passes the same
 * name to ExceptField. The AllFields override returns a static metadata array naming only Success.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AssignApplicationToTenantResponseQueryBuilder : GraphQlQueryBuilder<AssignApplicationToTenantResponseQueryBuilder>
    {
        public AssignApplicationToTenantResponseQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include });
        }

        public AssignApplicationToTenantResponseQueryBuilder ExceptSuccess()
        {
            return ExceptField("Success");
        }

        public AssignApplicationToTenantResponseQueryBuilder() : base(null, null) { }
        
        protected override string TypeName => "AssignApplicationToTenantResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata
            {
                Name = "Success",
            },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    }
}
