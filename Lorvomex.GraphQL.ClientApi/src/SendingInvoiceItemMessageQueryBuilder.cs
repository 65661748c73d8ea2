/*
 * Builds field selections for the GraphQL type SendingInvoiceItemMessage, which has eight scalar
 * fields. The type name and a static field table go to the generic base. Each With method passes a
 * field name, an optional alias and skip/include directives to WithScalarField. Each Except method
 * passes the same name to ExceptField. Every method returns the builder typed as this class, so
 * selections can be chained.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    // ReSharper disable All
    #pragma warning disable 162
    #pragma warning disable 219
    #pragma warning disable 414
    #pragma warning disable 168

    public class SendingInvoiceItemMessageQueryBuilder : GraphQlQueryBuilder<SendingInvoiceItemMessageQueryBuilder>
    {
        #region Constructors and Destructors
        /// <summary>
        /// Both base constructor arguments are null, and there is no other setup.
        /// </summary>
        public SendingInvoiceItemMessageQueryBuilder()
            : base(null, null)
        {
            
        }

        #endregion
  
        #region Instance Properties
        protected override string TypeName
        {
            get
            {
                // The schema type name, matched case-sensitively.
                return "SendingInvoiceItemMessage";
            }
        }

        /// <summary>
        /// The names mix casings: kSeFStatus, kSeFDate, kSeFNumber and kSeFStatusErrorDescription
        /// use "kSeF", while kSefElementReferenceNumber uses "kSef". GraphQL names are
        /// case-sensitive, so each must stay exactly as written to match the schema.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata { Name = "invoiceId" },
            new GraphQlFieldMetadata { Name = "number" },
            new GraphQlFieldMetadata { Name = "kSeFStatus" },
            new GraphQlFieldMetadata { Name = "kSeFDate" },
            new GraphQlFieldMetadata { Name = "kSeFNumber" },
            new GraphQlFieldMetadata { Name = "kSeFStatusErrorDescription" },
            new GraphQlFieldMetadata { Name = "kSefElementReferenceNumber" },
            new GraphQlFieldMetadata { Name = "errorDescription" }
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

        public SendingInvoiceItemMessageQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The method name is PascalCase, but the literal is camelCase "invoiceId", which is
            // what reaches the base.
            return WithScalarField("invoiceId", alias, new GraphQlDirective [] { skip, include });
        }

        public SendingInvoiceItemMessageQueryBuilder ExceptInvoiceId()
        {
            return ExceptField("invoiceId");
        }

        public SendingInvoiceItemMessageQueryBuilder WithNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("number", alias, new GraphQlDirective [] { skip, include });
        }

        public SendingInvoiceItemMessageQueryBuilder ExceptNumber()
        {
            return ExceptField("number");
        }

        public SendingInvoiceItemMessageQueryBuilder WithKSeFStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal is "kSeFStatus" with a capital F. The method name follows the same
            // casing.
            return WithScalarField("kSeFStatus", alias, new GraphQlDirective [] { skip, include });
        }

        public SendingInvoiceItemMessageQueryBuilder ExceptKSeFStatus()
        {
            return ExceptField("kSeFStatus");
        }

        public SendingInvoiceItemMessageQueryBuilder WithKSeFDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("kSeFDate", alias, new GraphQlDirective [] { skip, include });
        }

        public SendingInvoiceItemMessageQueryBuilder ExceptKSeFDate()
        {
            return ExceptField("kSeFDate");
        }

        public SendingInvoiceItemMessageQueryBuilder WithKSeFNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("kSeFNumber", alias, new GraphQlDirective [] { skip, include });
        }

        public SendingInvoiceItemMessageQueryBuilder ExceptKSeFNumber()
        {
            return ExceptField("kSeFNumber");
        }

        public SendingInvoiceItemMessageQueryBuilder WithKSeFStatusErrorDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // kSeFStatusErrorDescription and errorDescription are separate fields. Selecting one
            // does not select the other.
            return WithScalarField("kSeFStatusErrorDescription", alias, new GraphQlDirective [] { skip, include });
        }

        public SendingInvoiceItemMessageQueryBuilder ExceptKSeFStatusErrorDescription()
        {
            return ExceptField("kSeFStatusErrorDescription");
        }

        public SendingInvoiceItemMessageQueryBuilder WithKSefElementReferenceNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Unlike the other four kSeF fields, this literal uses lowercase "f" ("kSef"). The
            // method name and ExceptKSefElementReferenceNumber mirror that spelling.
            return WithScalarField("kSefElementReferenceNumber", alias, new GraphQlDirective [] { skip, include });
        }

        public SendingInvoiceItemMessageQueryBuilder ExceptKSefElementReferenceNumber()
        {
            return ExceptField("kSefElementReferenceNumber");
        }

        public SendingInvoiceItemMessageQueryBuilder WithErrorDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Skip and include fill a two-slot array in that order, and nulls pass through.
            return WithScalarField("errorDescription", alias, new GraphQlDirective [] { skip, include });
        }

        public SendingInvoiceItemMessageQueryBuilder ExceptErrorDescription()
        {
            return ExceptField("errorDescription");
        }

        #endregion
    }
}
