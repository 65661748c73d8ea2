/*
 * Builds field selections for the GraphQL type "SendToEArchiveBatchV2ResponseType". Its two
 * fields, SuccessItems and ErrorItems, are both nested objects of the batch response item type.
 * Each With method takes a batch response item builder that defines the sub-selection, plus an
 * optional alias and skip or include directives, and passes them to the base WithObjectField; each
 * Except method excludes its field by name. Because both fields take the same builder type, a
 * caller can pass one configured builder to both or a separate one to each. The static metadata
 * array describes both fields to the base class through AllFields.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SendToEArchiveBatchV2ResponseType"/>.
    /// </summary>
    public partial class SendToEArchiveBatchV2ResponseTypeQueryBuilder
        : GraphQlQueryBuilder<SendToEArchiveBatchV2ResponseTypeQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SendToEArchiveBatchV2ResponseType";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include nested field 'Lorvomex.GraphQL.ClientApi.SendToEArchiveBatchV2ResponseType.SuccessItems' using the specified builder for type
        /// <see cref="BatchResponseItem"/>.
        /// </summary>
        public SendToEArchiveBatchV2ResponseTypeQueryBuilder
            WithSuccessItems(
            BatchResponseItemQueryBuilder batchResponseItemQueryBuilder,
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The given builder is passed on as the sub-selection for SuccessItems. Directives are
            // ordered skip then include, and either may be null.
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
        /// Exclude nested field 'Lorvomex.GraphQL.ClientApi.SendToEArchiveBatchV2ResponseType.SuccessItems' from the query.
        /// </summary>
        public SendToEArchiveBatchV2ResponseTypeQueryBuilder
            ExceptSuccessItems()
        {
            // Excludes SuccessItems by the same name string used in WithSuccessItems and in the
            // metadata.
            return ExceptField("SuccessItems");
        }
        /// <summary>
        /// Include nested field 'Lorvomex.GraphQL.ClientApi.SendToEArchiveBatchV2ResponseType.ErrorItems' using the specified builder for type
        /// <see cref="BatchResponseItem"/>.
        /// </summary>
        public SendToEArchiveBatchV2ResponseTypeQueryBuilder
            WithErrorItems(
            BatchResponseItemQueryBuilder batchResponseItemQueryBuilder,
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Same shape as WithSuccessItems, but the selection is placed under ErrorItems.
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
        /// Exclude nested field 'Lorvomex.GraphQL.ClientApi.SendToEArchiveBatchV2ResponseType.ErrorItems' from the query.
        /// </summary>
        public SendToEArchiveBatchV2ResponseTypeQueryBuilder
            ExceptErrorItems()
        {
            // Names only ErrorItems, so SuccessItems is not affected by this call.
            return ExceptField("ErrorItems");
        }
        /// <summary>
        /// Shared static list in which both entries point to the same nested builder type.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // IsComplex together with QueryBuilderType tells the base class that this
                    // field needs a nested batch response item builder rather than a scalar
                    // selection.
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
