/*
 * Selects fields of the GetAttachmentShareLinkResponse GraphQL type. Its single scalar field,
 * ShareLink, is added with WithShareLink, optionally aliased and guarded by skip/include
 * directives, and removed with ExceptShareLink.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GetAttachmentShareLinkResponseQueryBuilder : GraphQlQueryBuilder<GetAttachmentShareLinkResponseQueryBuilder>
    {
        protected override string TypeName => "GetAttachmentShareLinkResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata{Name = "ShareLink"},
        };

        public GetAttachmentShareLinkResponseQueryBuilder WithShareLink(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two slots, skip then include; an argument left out
            // leaves its slot null.
            return WithScalarField("ShareLink", alias, new GraphQlDirective[] { skip, include });
        }

        public GetAttachmentShareLinkResponseQueryBuilder ExceptShareLink()
        {
            return ExceptField("ShareLink");
        }
    }

}
