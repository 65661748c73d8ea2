/*
 * Describes the AcceptTenantResponse GraphQL type for query building. WithAccepted hands the field
 * name Accepted, an optional alias and the skip and include directives to the base
 * WithScalarField, and ExceptAccepted passes the same name to ExceptField. The AllFields override
 * exposes a static one-entry metadata list.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AcceptTenantResponseQueryBuilder : GraphQlQueryBuilder<AcceptTenantResponseQueryBuilder>
    {
        public AcceptTenantResponseQueryBuilder WithAccepted(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Accepted", alias, new GraphQlDirective[] { skip, include });
        }

        public AcceptTenantResponseQueryBuilder ExceptAccepted()
        {
            return ExceptField("Accepted");
        }

        public AcceptTenantResponseQueryBuilder() : base(null, null) { }
        
        protected override string TypeName => "AcceptTenantResponse";
        /// <summary>
        /// Shared by every instance; the entry's name must stay identical to the string used in
        /// WithAccepted and ExceptAccepted.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata
            {
                Name = "Accepted",
            },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    }
}
