/*
 * Chooses whether the single scalar field IsDone of ActivateAttachmentSharesResponse is requested.
 * WithIsDone adds it and ExceptIsDone removes it, both through the generic base class, and each
 * returns this builder's type so calls can be chained.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ActivateAttachmentSharesResponseQueryBuilder : GraphQlQueryBuilder<ActivateAttachmentSharesResponseQueryBuilder>
    {
        protected override string TypeName => "ActivateAttachmentSharesResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => _allFieldMetadata;

        /// <summary>
        /// This is the only metadata entry. Its Name must match the literal used by both methods
        /// below, because the methods pass only that string to the base.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] _allFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "IsDone", IsComplex = false, QueryBuilderType = null }
        };

        public ActivateAttachmentSharesResponseQueryBuilder() : base(null, null)
        {
        }

        public ActivateAttachmentSharesResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // A two-slot directive array, skip first and include second, is built on every call;
            // either slot is null when its argument is left out.
            return WithScalarField("IsDone", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public ActivateAttachmentSharesResponseQueryBuilder ExceptIsDone()
        {
            return ExceptField("IsDone");
        }
    }
}
