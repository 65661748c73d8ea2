/*
 * Builds field selections for the GraphQL type NotEligibleDeleteInvoices, which has four scalar
 * fields: invoiceId, invoiceNumber, invoiceDate and reason. A static table lists these names for
 * the base class. Each With/Except pair passes one camelCase name literal to the base and returns
 * the builder typed as this class, so selections chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    // ReSharper disable All
    #pragma warning disable 162
    #pragma warning disable 219
    #pragma warning disable 414
    #pragma warning disable 168

    public class NotEligibleDeleteInvoicesQueryBuilder : GraphQlQueryBuilder<NotEligibleDeleteInvoicesQueryBuilder>
    {
        #region Constructors and Destructors
        /// <summary>
        /// Passes null for both base constructor parameters.
        /// </summary>
        public NotEligibleDeleteInvoicesQueryBuilder()
            : base(null, null)
        {
            
        }

        #endregion
  
        #region Instance Properties
        protected override string TypeName
        {
            get
            {
                // The schema type name. It must match exactly, including case.
                return "NotEligibleDeleteInvoices";
            }
        }

        /// <summary>
        /// The field names here are camelCase, unlike the PascalCase method names. The strings must
        /// keep the schema's casing, not the methods'.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata { Name = "invoiceId" },
            new GraphQlFieldMetadata { Name = "invoiceNumber" },
            new GraphQlFieldMetadata { Name = "invoiceDate" },
            new GraphQlFieldMetadata { Name = "reason" }
        };

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        #endregion
        #region Methods

        public NotEligibleDeleteInvoicesQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // WithInvoiceId maps to the lowercase-initial "invoiceId". Writing "InvoiceId" here
            // would name a different GraphQL field.
            return WithScalarField("invoiceId", alias, new GraphQlDirective [] { skip, include });
        }

        public NotEligibleDeleteInvoicesQueryBuilder ExceptInvoiceId()
        {
            // This must use the same literal as WithInvoiceId and the table entry.
            return ExceptField("invoiceId");
        }

        public NotEligibleDeleteInvoicesQueryBuilder WithInvoiceNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("invoiceNumber", alias, new GraphQlDirective [] { skip, include });
        }

        public NotEligibleDeleteInvoicesQueryBuilder ExceptInvoiceNumber()
        {
            return ExceptField("invoiceNumber");
        }

        public NotEligibleDeleteInvoicesQueryBuilder WithInvoiceDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("invoiceDate", alias, new GraphQlDirective [] { skip, include });
        }

        public NotEligibleDeleteInvoicesQueryBuilder ExceptInvoiceDate()
        {
            return ExceptField("invoiceDate");
        }

        public NotEligibleDeleteInvoicesQueryBuilder WithReason(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The two-slot directive array keeps skip before include. Null slots are passed on.
            return WithScalarField("reason", alias, new GraphQlDirective [] { skip, include });
        }

        public NotEligibleDeleteInvoicesQueryBuilder ExceptReason()
        {
            return ExceptField("reason");
        }

        #endregion
    }
}
