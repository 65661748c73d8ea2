/*
 * Builds the selection for the GraphQL type "UpdateAttachmentAccessibilityResponse", which has one
 * scalar field, IsDone. WithIsDone adds it, optionally aliased and with skip or include
 * directives, and ExceptIsDone excludes it. Both go through the generic base and return this
 * builder type, so calls chain.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="UpdateAttachmentAccessibilityResponse"/>.
    /// </summary>
    public partial class UpdateAttachmentAccessibilityResponseQueryBuilder
        : GraphQlQueryBuilder<UpdateAttachmentAccessibilityResponseQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "UpdateAttachmentAccessibilityResponse";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.UpdateAttachmentAccessibilityResponse.IsDone' in the result set.
        /// </summary>
        public UpdateAttachmentAccessibilityResponseQueryBuilder
            WithIsDone(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The directive array is always skip then include, and an omitted directive leaves a
            // null slot.
            return WithScalarField(
                "IsDone",
                alias,
                new GraphQlDirective[]
                {
                    skip,
                    include
                }
            );
        }
        /// <summary>
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.UpdateAttachmentAccessibilityResponse.IsDone' from the result set.
        /// </summary>
        public UpdateAttachmentAccessibilityResponseQueryBuilder
            ExceptIsDone()
        {
            // The field name must match WithIsDone and the metadata entry exactly.
            return ExceptField("IsDone");
        }
        /// <summary>
        /// Static entry list shared by all instances and returned through AllFields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Scalar entry, so no IsComplex flag or builder type is set.
                    Name = "IsDone"
                }
            };
    }
}
