/*
 * Selects fields of the GraphQL type BatchDTOV3ErrorItem, which here has three scalar fields:
 * InvoiceId, InvoiceNumber and ErrorMessage. Each With method passes the field name, an optional
 * alias and a skip/include directive pair to the generic base builder. Each Except method passes
 * the name alone. All of them return this builder's type, so calls chain, and the field list is
 * one static array shared by every instance.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    public class BatchDtov3ErrorItemQueryBuilder : GraphQlQueryBuilder<BatchDtov3ErrorItemQueryBuilder>
    {
        protected override string TypeName
        {
            // The type name is spelled with upper-case DTOV3, unlike the class name, so keep this
            // literal as written rather than deriving it from the class.
            get { return "BatchDTOV3ErrorItem"; }
        }

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "InvoiceId" },
            new GraphQlFieldMetadata { Name = "InvoiceNumber" },
            new GraphQlFieldMetadata { Name = "ErrorMessage" },
        };

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get { return AllFieldMetadata; }
        }


        /// <summary>
        /// Example: WithInvoiceId("id") passes "InvoiceId", alias "id" and the array {null, null};
        /// the directive slots are always skip first, then include.
        /// </summary>
        public BatchDtov3ErrorItemQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InvoiceId", alias, new GraphQlDirective[] { skip, include });
        }

        public BatchDtov3ErrorItemQueryBuilder ExceptInvoiceId()
        {
            return ExceptField("InvoiceId");
        }

        public BatchDtov3ErrorItemQueryBuilder WithInvoiceNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InvoiceNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public BatchDtov3ErrorItemQueryBuilder ExceptInvoiceNumber()
        {
            return ExceptField("InvoiceNumber");
        }

        public BatchDtov3ErrorItemQueryBuilder WithErrorMessage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ErrorMessage", alias, new GraphQlDirective[] { skip, include });
        }

        public BatchDtov3ErrorItemQueryBuilder ExceptErrorMessage()
        {
            return ExceptField("ErrorMessage");
        }

        public BatchDtov3ErrorItemQueryBuilder()
            : base(null, null)
        {
        }
    }
}
