/*
 * Selects fields of the AttachmentShareDto type: WithSharesIds adds the one field by name, alias
 * and directives through the base builder, and ExceptSharesIds removes it.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AttachmentShareDtoQueryBuilder : GraphQlQueryBuilder<AttachmentShareDtoQueryBuilder>
    {
        protected override string TypeName => "AttachmentShareDto";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        public AttachmentShareDtoQueryBuilder WithSharesIds(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("SharesIds", alias, new GraphQlDirective[] {skip, include});
        }

        public AttachmentShareDtoQueryBuilder ExceptSharesIds()
        {
            return ExceptField("SharesIds");
        }

        /// <summary>
        /// SharesIds is flagged IsComplex yet sets no QueryBuilderType, and its With method goes
        /// through WithScalarField with no nested builder.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "SharesIds", IsComplex = true },
        };
    }
}
