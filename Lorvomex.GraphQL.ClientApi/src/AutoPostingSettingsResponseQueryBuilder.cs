/*
 * Describes the AutoPostingSettingsResponse GraphQL type to GraphQlQueryBuilder. Both of its 2
 * fields are objects, so each With method requires a nested builder of the type recorded in the
 * metadata. It forwards that builder to WithObjectField along with the alias and the skip/include
 * pair.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for AutoPostingSettingsResponse GraphQL type
    /// </summary>
    public class AutoPostingSettingsResponseQueryBuilder: GraphQlQueryBuilder<AutoPostingSettingsResponseQueryBuilder>
    {
        /// <summary>
        /// Metadata for all available fields on AutoPostingSettingsResponse
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "AcceptBeforeSendToFK", IsComplex = true, QueryBuilderType = typeof(AcceptBeforeSendToFkSettingResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = "AutoPostingOfInvoices", IsComplex = true, QueryBuilderType = typeof(AutoPostingOfInvoicesSettingResponseQueryBuilder) }
        };

        /// <summary>
        /// Literal GraphQL type name for the base class.
        /// </summary>
        protected override string TypeName => "AutoPostingSettingsResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Field: AcceptBeforeSendToFK
        /// </summary>
        public AutoPostingSettingsResponseQueryBuilder WithAcceptBeforeSendToFk(AcceptBeforeSendToFkSettingResponseQueryBuilder acceptBeforeSendToFkSettingResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The field string keeps the spelling "AcceptBeforeSendToFK" while the method name
            // ends in "Fk"; the string, not the method name, is what reaches WithObjectField and
            // must match the metadata entry.
            return WithObjectField("AcceptBeforeSendToFK", alias, acceptBeforeSendToFkSettingResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: AcceptBeforeSendToFK
        /// </summary>
        public AutoPostingSettingsResponseQueryBuilder ExceptAcceptBeforeSendToFk()
        {
            // Uses the same uppercase "FK" literal, so ExceptField names the field declared in the
            // metadata.
            return ExceptField("AcceptBeforeSendToFK");
        }

        /// <summary>
        /// Field: AutoPostingOfInvoices
        /// </summary>
        public AutoPostingSettingsResponseQueryBuilder WithAutoPostingOfInvoices(AutoPostingOfInvoicesSettingResponseQueryBuilder autoPostingOfInvoicesSettingResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The nested AutoPostingOfInvoicesSettingResponseQueryBuilder chooses which fields
            // appear inside AutoPostingOfInvoices.
            return WithObjectField("AutoPostingOfInvoices", alias, autoPostingOfInvoicesSettingResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: AutoPostingOfInvoices
        /// </summary>
        public AutoPostingSettingsResponseQueryBuilder ExceptAutoPostingOfInvoices()
        {
            return ExceptField("AutoPostingOfInvoices");
        }

        /// <summary>
        /// Passes null for both base constructor arguments; it is the only constructor declared.
        /// </summary>
        public AutoPostingSettingsResponseQueryBuilder() : base(null, null) { }
    }
}
