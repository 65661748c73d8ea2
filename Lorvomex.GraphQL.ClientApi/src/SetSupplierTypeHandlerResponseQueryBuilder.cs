/*
 * Builds the selection for the GraphQL type "SetSupplierTypeHandlerResponse", which has one scalar
 * field, Result. WithResult adds it, optionally aliased and with skip or include directives, and
 * ExceptResult excludes it. Both return this builder type via the generic base, so calls chain.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SetSupplierTypeHandlerResponse"/>.
    /// </summary>
    public partial class SetSupplierTypeHandlerResponseQueryBuilder
        : GraphQlQueryBuilder<SetSupplierTypeHandlerResponseQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SetSupplierTypeHandlerResponse";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SetSupplierTypeHandlerResponse.Result' in the result set.
        /// </summary>
        public SetSupplierTypeHandlerResponseQueryBuilder
            WithResult(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Skip goes in the first slot and include in the second; either may be null.
            return WithScalarField(
                "Result",
                alias,
                new GraphQlDirective[]
                {
                    skip,
                    include
                }
            );
        }
        /// <summary>
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SetSupplierTypeHandlerResponse.Result' from the result set.
        /// </summary>
        public SetSupplierTypeHandlerResponseQueryBuilder
            ExceptResult()
        {
            // The same name string as WithResult and the metadata, so the calls act on one field.
            return ExceptField("Result");
        }
        /// <summary>
        /// Static list shared by all instances, exposed through AllFields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Scalar entry with no IsComplex flag.
                    Name = "Result"
                }
            };
    }
}
