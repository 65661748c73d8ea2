/*
 * Selects fields of the GetAttachmentShareListResponse GraphQL type. It has two fields: the object
 * field SharesList, whose nested selection comes from a DocumentShareSummaryModelQueryBuilder, and
 * the scalar field TotalCount. WithSharesList hands the caller's nested builder to
 * WithObjectField, and WithTotalCount goes through WithScalarField. Each field has a matching
 * Except method that takes only the field name.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GetAttachmentShareListResponseQueryBuilder : GraphQlQueryBuilder<GetAttachmentShareListResponseQueryBuilder>
    {
        protected override string TypeName => "GetAttachmentShareListResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata{Name = "SharesList", IsComplex=true, QueryBuilderType = typeof(DocumentShareSummaryModelQueryBuilder)},
            new GraphQlFieldMetadata{Name = "TotalCount"},
        };

        public GetAttachmentShareListResponseQueryBuilder WithSharesList(DocumentShareSummaryModelQueryBuilder documentShareSummaryModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The nested builder's type matches the QueryBuilderType recorded for SharesList in
            // AllFieldMetadata, so the compiler rejects any other builder here.
            return WithObjectField("SharesList", alias, documentShareSummaryModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public GetAttachmentShareListResponseQueryBuilder ExceptSharesList()
        {
            return ExceptField("SharesList");
        }

        public GetAttachmentShareListResponseQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // TotalCount is a plain scalar, so it needs no builder, only the optional alias and
            // directives.
            return WithScalarField("TotalCount", alias, new GraphQlDirective[] { skip, include });
        }

        public GetAttachmentShareListResponseQueryBuilder ExceptTotalCount()
        {
            return ExceptField("TotalCount");
        }
    }

}
