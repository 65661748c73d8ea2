/*
 * Builds field selections for the GraphQL type "SendToEArchiveBatchV3ResponseType". The shape is
 * the same as the V2 batch builder: two nested object fields, SuccessItems and ErrorItems, each
 * selected through a batch response item builder passed by the caller. With methods add a field
 * with an optional alias and skip or include directives through the base WithObjectField, and
 * Except methods exclude a field by name. Every method returns this builder type, so calls chain,
 * and AllFields hands the static metadata for both fields to the base class.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SendToEArchiveBatchV3ResponseType"/>.
    /// </summary>
    public partial class SendToEArchiveBatchV3ResponseTypeQueryBuilder
        : GraphQlQueryBuilder<SendToEArchiveBatchV3ResponseTypeQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SendToEArchiveBatchV3ResponseType";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include nested field 'Lorvomex.GraphQL.ClientApi.SendToEArchiveBatchV3ResponseType.SuccessItems' using the specified builder for type
        /// <see cref="BatchResponseItem"/>.
        /// </summary>
        public SendToEArchiveBatchV3ResponseTypeQueryBuilder
            WithSuccessItems(
            BatchResponseItemQueryBuilder batchResponseItemQueryBuilder,
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The caller's batch response item builder defines what is read inside SuccessItems;
            // the directive array holds skip then include, either of which may be null.
            return WithObjectField(
                "SuccessItems",
                alias,
                batchResponseItemQueryBuilder,
                new GraphQlDirective[]
                {
                    skip,
                    include
                }
            );
        }
        /// <summary>
        /// Exclude nested field 'Lorvomex.GraphQL.ClientApi.SendToEArchiveBatchV3ResponseType.SuccessItems' from the query.
        /// </summary>
        public SendToEArchiveBatchV3ResponseTypeQueryBuilder
            ExceptSuccessItems()
        {
            // The name string here, in WithSuccessItems and in the metadata must stay identical.
            return ExceptField("SuccessItems");
        }
        /// <summary>
        /// Include nested field 'Lorvomex.GraphQL.ClientApi.SendToEArchiveBatchV3ResponseType.ErrorItems' using the specified builder for type
        /// <see cref="BatchResponseItem"/>.
        /// </summary>
        public SendToEArchiveBatchV3ResponseTypeQueryBuilder
            WithErrorItems(
            BatchResponseItemQueryBuilder batchResponseItemQueryBuilder,
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Mirrors WithSuccessItems for ErrorItems, and may reuse the same item builder
            // instance.
            return WithObjectField(
                "ErrorItems",
                alias,
                batchResponseItemQueryBuilder,
                new GraphQlDirective[]
                {
                    skip,
                    include
                }
            );
        }
        /// <summary>
        /// Exclude nested field 'Lorvomex.GraphQL.ClientApi.SendToEArchiveBatchV3ResponseType.ErrorItems' from the query.
        /// </summary>
        public SendToEArchiveBatchV3ResponseTypeQueryBuilder
            ExceptErrorItems()
        {
            // Names only ErrorItems, so the SuccessItems selection is not affected by this call.
            return ExceptField("ErrorItems");
        }
        /// <summary>
        /// Static list shared by all instances; both entries name the same nested builder type.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Flagged as complex with a builder type, so the base class treats it as an
                    // object field rather than a scalar.
                    Name = "SuccessItems",
                    IsComplex = true,
                    QueryBuilderType =
                        typeof(BatchResponseItemQueryBuilder)
                },
                new GraphQlFieldMetadata
                {
                    Name = "ErrorItems",
                    IsComplex = true,
                    QueryBuilderType =
                        typeof(BatchResponseItemQueryBuilder)
                }
            };
    }
}
