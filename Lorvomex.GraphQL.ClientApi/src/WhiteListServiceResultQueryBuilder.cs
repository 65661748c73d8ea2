/*
 * Builds the selection set for the WhiteListServiceResult type, whose scalar fields are Account,
 * Nip, IsWhiteListed, Date and ErrorMessage. With methods add a field through WithScalarField,
 * with an optional alias and skip/include directives. Except methods remove it through
 * ExceptField, and AllFields exposes the static table of the same names.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class WhiteListServiceResultQueryBuilder : GraphQlQueryBuilder<WhiteListServiceResultQueryBuilder>
    {
        /// <summary>
        /// Schema type name given to the base through the TypeName override.
        /// </summary>
        protected override string TypeName => "WhiteListServiceResult";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Each With method here builds a fresh two-element directive array from skip and include,
        /// whether or not either is set.
        /// </summary>
        public WhiteListServiceResultQueryBuilder WithAccount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Account", alias, new GraphQlDirective[] { skip, include });
        }

        public WhiteListServiceResultQueryBuilder ExceptAccount()
        {
            return ExceptField("Account");
        }

        public WhiteListServiceResultQueryBuilder WithNip(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Nip", alias, new GraphQlDirective[] { skip, include });
        }

        public WhiteListServiceResultQueryBuilder ExceptNip()
        {
            return ExceptField("Nip");
        }

        public WhiteListServiceResultQueryBuilder WithIsWhiteListed(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsWhiteListed", alias, new GraphQlDirective[] { skip, include });
        }

        public WhiteListServiceResultQueryBuilder ExceptIsWhiteListed()
        {
            return ExceptField("IsWhiteListed");
        }

        public WhiteListServiceResultQueryBuilder WithDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Date", alias, new GraphQlDirective[] { skip, include });
        }

        public WhiteListServiceResultQueryBuilder ExceptDate()
        {
            return ExceptField("Date");
        }

        /// <summary>
        /// Here the name is PascalCase "ErrorMessage", whereas
        /// DownloadInvoiceItemMessageQueryBuilder sends lower-camel "errorMessage". Each string
        /// follows its own type, so the two cannot be swapped.
        /// </summary>
        public WhiteListServiceResultQueryBuilder WithErrorMessage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ErrorMessage", alias, new GraphQlDirective[] { skip, include });
        }

        public WhiteListServiceResultQueryBuilder ExceptErrorMessage()
        {
            return ExceptField("ErrorMessage");
        }


        /// <summary>
        /// Parameterless constructor passing null for both base parameters.
        /// </summary>
        public WhiteListServiceResultQueryBuilder(): base(null, null)
        {
        }

        /// <summary>
        /// Static table shared by all instances. The five names match the method literals in order,
        /// and none is complex or takes parameters.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Account" }, 
            new GraphQlFieldMetadata { Name = "Nip" }, 
            new GraphQlFieldMetadata { Name = "IsWhiteListed" }, 
            new GraphQlFieldMetadata { Name = "Date" }, 
            new GraphQlFieldMetadata { Name = "ErrorMessage" }, 
        };
    }
}
