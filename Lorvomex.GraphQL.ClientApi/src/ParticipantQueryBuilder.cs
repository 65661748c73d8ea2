/*
 * Selects fields of the Participant type: Name, Nip and InvoiceBound are each added as a scalar
 * through WithScalarField with an optional alias and skip/include directives, or removed by name
 * through the matching Except method. Calls return the concrete builder so they chain, and
 * AllFields returns the static three-entry metadata array, none of whose entries is complex.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ParticipantQueryBuilder : GraphQlQueryBuilder<ParticipantQueryBuilder>
    {
        protected override string TypeName => "Participant";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        public ParticipantQueryBuilder WithName(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] {skip, include});
        }

        public ParticipantQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// Nip is used as the literal field name, and the method and the metadata spell it the same
        /// way.
        /// </summary>
        public ParticipantQueryBuilder WithNip(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("Nip", alias, new GraphQlDirective[] {skip, include});
        }

        public ParticipantQueryBuilder ExceptNip()
        {
            return ExceptField("Nip");
        }

        public ParticipantQueryBuilder WithInvoiceBound(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("InvoiceBound", alias, new GraphQlDirective[] {skip, include});
        }

        public ParticipantQueryBuilder ExceptInvoiceBound()
        {
            return ExceptField("InvoiceBound");
        }

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Name" },
            new GraphQlFieldMetadata { Name = "Nip" },
            new GraphQlFieldMetadata { Name = "InvoiceBound" },
        };
    }
}
