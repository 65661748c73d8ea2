/*
 * Selects fields of the GetAttachmentLinkResponse GraphQL type, which lists one scalar field,
 * Link. WithLink adds it with an optional alias and skip/include directives, and ExceptLink
 * removes it by the same name string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GetAttachmentLinkResponseQueryBuilder : GraphQlQueryBuilder<GetAttachmentLinkResponseQueryBuilder>
    {
        protected override string TypeName => "GetAttachmentLinkResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// This Name must equal the "Link" literal in WithLink and ExceptLink, because those
        /// methods pass their own literal and do not read this entry.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata{Name = "Link"},
        };

        public GetAttachmentLinkResponseQueryBuilder WithLink(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Link", alias, new GraphQlDirective[] { skip, include });
        }

        public GetAttachmentLinkResponseQueryBuilder ExceptLink()
        {
            return ExceptField("Link");
        }
    }

}
