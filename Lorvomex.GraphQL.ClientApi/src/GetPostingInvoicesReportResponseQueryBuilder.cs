/*
 * Builds selections for the GraphQL type "GetPostingInvoicesReportResponse", which has three
 * scalar fields: FileName, FileContent and MimeType. Each is described in the shared static
 * metadata array and has a With method, which takes an optional alias and skip or include
 * directive, and an Except method, which drops the field. All of these methods return this builder
 * type, so calls chain.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetPostingInvoicesReportResponseQueryBuilder : GraphQlQueryBuilder<GetPostingInvoicesReportResponseQueryBuilder>
    {
        protected override string TypeName => "GetPostingInvoicesReportResponse";
        /// <summary>
        /// All three entries are scalars, so none of them sets IsComplex or QueryBuilderType.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "FileName" },
            new GraphQlFieldMetadata { Name = "FileContent" },
            new GraphQlFieldMetadata { Name = "MimeType" },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public GetPostingInvoicesReportResponseQueryBuilder WithFileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithScalarField("FileName", alias, new GraphQlDirective[]{skip, include});

        public GetPostingInvoicesReportResponseQueryBuilder ExceptFileName()
        {
            return this.ExceptField("FileName");
        }

        /// <summary>
        /// FileContent is a scalar like the other two, so it is selected without a nested builder.
        /// </summary>
        public GetPostingInvoicesReportResponseQueryBuilder WithFileContent(string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithScalarField("FileContent", alias, new GraphQlDirective[]{skip, include});

        public GetPostingInvoicesReportResponseQueryBuilder ExceptFileContent()
        {
            return this.ExceptField("FileContent");
        }

        public GetPostingInvoicesReportResponseQueryBuilder WithMimeType(string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithScalarField("MimeType", alias, new GraphQlDirective[]{skip, include});

        public GetPostingInvoicesReportResponseQueryBuilder ExceptMimeType()
        {
            return this.ExceptField("MimeType");
        }
    }
}
