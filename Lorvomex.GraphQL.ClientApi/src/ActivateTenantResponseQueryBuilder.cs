/*
 * Builds selections for the ActivateTenantResponse GraphQL type, which has a single scalar field,
 * Activated. WithActivated forwards that name, an optional alias and an array holding skip then
 * include to WithScalarField. ExceptActivated forwards only the name to ExceptField, and AllFields
 * returns a static metadata array with that one field.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ActivateTenantResponseQueryBuilder : GraphQlQueryBuilder<ActivateTenantResponseQueryBuilder>
    {
        public ActivateTenantResponseQueryBuilder WithActivated(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Activated", alias, new GraphQlDirective[] { skip, include });
        }

        public ActivateTenantResponseQueryBuilder ExceptActivated()
        {
            return ExceptField("Activated");
        }

        public ActivateTenantResponseQueryBuilder() : base(null, null) { }
        
        protected override string TypeName => "ActivateTenantResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata
            {
                Name = "Activated",
            },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    }
}
