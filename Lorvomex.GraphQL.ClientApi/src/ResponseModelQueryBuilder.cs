/*
 * Selects fields of the ResponseModel type, whose sixteen fields are all objects. Each With method
 * therefore takes a nested builder for that object's own selection and hands it to the inherited
 * WithObjectField, together with the field name, alias and a skip/include directive pair. Each
 * matching Except method removes the field by the same name through ExceptField. Every call
 * returns this builder typed as ResponseModelQueryBuilder, so calls chain. The static metadata
 * table behind AllFields marks every field as complex and pairs each name with the same builder
 * type that its With method accepts.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ResponseModelQueryBuilder : GraphQlQueryBuilder<ResponseModelQueryBuilder>
    {
        /// <summary>
        /// Must match the schema's type name exactly, since GraphQL type names are case-sensitive.
        /// </summary>
        protected override string TypeName => "ResponseModel";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// <para>
        /// Status Undefined
        /// </para>
        /// </summary>
        public ResponseModelQueryBuilder WithUndefined(
            OnUndefinedResultUserMessageQueryBuilder onUndefinedResultUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("Undefined", alias, onUndefinedResultUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Takes only the field name, so it pairs with WithUndefined solely through the shared
        /// string "Undefined".
        /// </summary>
        public ResponseModelQueryBuilder ExceptUndefined() => ExceptField("Undefined");

        /// <summary>
        /// The parameter type must be the one listed for AuthorizedInKSeF in AllFieldMetadata. The
        /// compiler checks it here, but the metadata entry states it separately and must be kept in
        /// step by hand.
        /// </summary>
        public ResponseModelQueryBuilder WithAuthorizedInKSeF(
            OnAuthorizedInKSeFResultUserMessageQueryBuilder onAuthorizedInKSeFResultUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("AuthorizedInKSeF", alias, onAuthorizedInKSeFResultUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptAuthorizedInKSeF() => ExceptField("AuthorizedInKSeF");

        /// <summary>
        /// The method and field are spelled UnauthorizedInKsef while the builder type uses KSeF.
        /// Only the string passed below decides which schema field is selected.
        /// </summary>
        public ResponseModelQueryBuilder WithUnauthorizedInKsef(
            OnUnauthorizedKSeFResultUserMessageQueryBuilder onUnauthorizedKSeFResultUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("UnauthorizedInKsef", alias, onUnauthorizedKSeFResultUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptUnauthorizedInKsef() => ExceptField("UnauthorizedInKsef");

        /// <summary>
        /// Uses the same pattern: the caller builds the DownloadInvoices sub-selection on its own
        /// builder first and passes it in whole.
        /// </summary>
        public ResponseModelQueryBuilder WithDownloadInvoices(
            OnDownloadInvoicesResultUserMessageQueryBuilder onDownloadInvoicesResultUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("DownloadInvoices", alias, onDownloadInvoicesResultUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptDownloadInvoices() => ExceptField("DownloadInvoices");

        /// <summary>
        /// The method name says GetUpo but the schema field is GetUPO in capitals. Both this method
        /// and ExceptGetUpo must keep the GetUPO string to match the metadata entry.
        /// </summary>
        public ResponseModelQueryBuilder WithGetUpo(
            OnGetUpoResultUserMessageQueryBuilder onGetUpoResultUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("GetUPO", alias, onGetUpoResultUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptGetUpo() => ExceptField("GetUPO");

        /// <summary>
        /// The field name TerminateSession and the builder type name are worded differently, so the
        /// pairing comes from this method and the metadata table, not from the names themselves.
        /// </summary>
        public ResponseModelQueryBuilder WithTerminateSession(
            OnTerminateKSeFSessionResultUserMessageQueryBuilder onTerminateKSeFSessionResultUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("TerminateSession", alias, onTerminateKSeFSessionResultUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptTerminateSession() => ExceptField("TerminateSession");

        /// <summary>
        /// The field name is singular, GrantPermission, while its builder type name uses the plural
        /// Permissions; keep the string exactly as it is.
        /// </summary>
        public ResponseModelQueryBuilder WithGrantPermission(
            OnGrantKSeFPermissionsResultUserMessageQueryBuilder onGrantKSeFPermissionsResultUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("GrantPermission", alias, onGrantKSeFPermissionsResultUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptGrantPermission() => ExceptField("GrantPermission");

        /// <summary>
        /// The nested builder passed here becomes the selection inside SendingInvoices; alias and
        /// directives apply to this field only.
        /// </summary>
        public ResponseModelQueryBuilder WithSendingInvoices(
            OnSendingInvoicesResultUserMessageQueryBuilder onSendingInvoicesResultUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("SendingInvoices", alias, onSendingInvoicesResultUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptSendingInvoices() => ExceptField("SendingInvoices");

        /// <summary>
        /// Unlike the other fields, this builder type has no On prefix and no UserMessage suffix,
        /// so it cannot be found by name pattern alone.
        /// </summary>
        public ResponseModelQueryBuilder WithRegistrationNumberCreated(
            RegistrationNumberCreatedQueryBuilder registrationNumberCreatedQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("RegistrationNumberCreated", alias, registrationNumberCreatedQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptRegistrationNumberCreated() => ExceptField("RegistrationNumberCreated");

        /// <summary>
        /// Follows the same With pattern: one required sub-builder, then an optional alias and
        /// directives.
        /// </summary>
        public ResponseModelQueryBuilder WithUploadInvoices(
            OnUploadInvoicesResultUserMessageQueryBuilder onUploadInvoicesResultUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("UploadInvoices", alias, onUploadInvoicesResultUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptUploadInvoices() => ExceptField("UploadInvoices");

        /// <summary>
        /// The field string OcrInvoiceImported matches the builder name without a Result part; keep
        /// the string in step with ExceptOcrInvoiceImported and the metadata entry.
        /// </summary>
        public ResponseModelQueryBuilder WithOcrInvoiceImported(
            OnOcrInvoiceImportedUserMessageQueryBuilder onOcrInvoiceImportedUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("OcrInvoiceImported", alias, onOcrInvoiceImportedUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptOcrInvoiceImported() => ExceptField("OcrInvoiceImported");

        /// <summary>
        /// Passes the caller's DeleteInvoices sub-builder straight through; nothing here copies it.
        /// </summary>
        public ResponseModelQueryBuilder WithDeleteInvoices(
            OnDeleteInvoicesResultUserMessageQueryBuilder onDeleteInvoicesResultUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("DeleteInvoices", alias, onDeleteInvoicesResultUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptDeleteInvoices() => ExceptField("DeleteInvoices");

        /// <summary>
        /// The PostInvoicesFailed builder type also lacks the Result part that most other builder
        /// names carry.
        /// </summary>
        public ResponseModelQueryBuilder WithPostInvoicesFailed(
            OnPostInvoicesFailedUserMessageQueryBuilder onPostInvoicesFailedUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("PostInvoicesFailed", alias, onPostInvoicesFailedUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptPostInvoicesFailed() => ExceptField("PostInvoicesFailed");

        /// <summary>
        /// The field is named WhiteListValidation, but its builder type is named for a white-list
        /// items status, so the two names cannot be derived from each other.
        /// </summary>
        public ResponseModelQueryBuilder WithWhiteListValidation(
            OnGetWhiteListItemsStatusUserMessageQueryBuilder onGetWhiteListItemsStatusUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("WhiteListValidation", alias, onGetWhiteListItemsStatusUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptWhiteListValidation() => ExceptField("WhiteListValidation");

        /// <summary>
        /// The field string and the builder type share the AttachmentShareAction wording.
        /// </summary>
        public ResponseModelQueryBuilder WithAttachmentShareAction(
            OnAttachmentShareActionResultUserMessageQueryBuilder onAttachmentShareActionResultUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("AttachmentShareAction", alias, onAttachmentShareActionResultUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptAttachmentShareAction() => ExceptField("AttachmentShareAction");

        /// <summary>
        /// The field FetchingInvoicesBatch uses a builder type named for downloading an invoices
        /// batch; the pairing is fixed only by this parameter type and the metadata entry.
        /// </summary>
        public ResponseModelQueryBuilder WithFetchingInvoicesBatch(
            OnDownloadInvoicesBatchResultUserMessageQueryBuilder onDownloadInvoicesBatchResultUserMessageQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithObjectField("FetchingInvoicesBatch", alias, onDownloadInvoicesBatchResultUserMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ResponseModelQueryBuilder ExceptFetchingInvoicesBatch() => ExceptField("FetchingInvoicesBatch");
        
        /// <summary>
        /// Passes null for both base constructor arguments; a caller creates the builder with new
        /// and then chains With and Except calls.
        /// </summary>
        public ResponseModelQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// There are sixteen entries, one for each With method and in the same order. Each
        /// QueryBuilderType equals the parameter type of the matching With method, so adding a
        /// field needs the method pair plus an entry with IsComplex and its builder type.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Undefined", IsComplex = true, QueryBuilderType = typeof(OnUndefinedResultUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "AuthorizedInKSeF", IsComplex = true, QueryBuilderType = typeof(OnAuthorizedInKSeFResultUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "UnauthorizedInKsef", IsComplex = true, QueryBuilderType = typeof(OnUnauthorizedKSeFResultUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "DownloadInvoices", IsComplex = true, QueryBuilderType = typeof(OnDownloadInvoicesResultUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "GetUPO", IsComplex = true, QueryBuilderType = typeof(OnGetUpoResultUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "TerminateSession", IsComplex = true, QueryBuilderType = typeof(OnTerminateKSeFSessionResultUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "GrantPermission", IsComplex = true, QueryBuilderType = typeof(OnGrantKSeFPermissionsResultUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "SendingInvoices", IsComplex = true, QueryBuilderType = typeof(OnSendingInvoicesResultUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "RegistrationNumberCreated", IsComplex = true, QueryBuilderType = typeof(RegistrationNumberCreatedQueryBuilder) },
            new GraphQlFieldMetadata { Name = "UploadInvoices", IsComplex = true, QueryBuilderType = typeof(OnUploadInvoicesResultUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "OcrInvoiceImported", IsComplex = true, QueryBuilderType = typeof(OnOcrInvoiceImportedUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "DeleteInvoices", IsComplex = true, QueryBuilderType = typeof(OnDeleteInvoicesResultUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "PostInvoicesFailed", IsComplex = true, QueryBuilderType = typeof(OnPostInvoicesFailedUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "WhiteListValidation", IsComplex = true, QueryBuilderType = typeof(OnGetWhiteListItemsStatusUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "AttachmentShareAction", IsComplex = true, QueryBuilderType = typeof(OnAttachmentShareActionResultUserMessageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "FetchingInvoicesBatch", IsComplex = true, QueryBuilderType = typeof(OnDownloadInvoicesBatchResultUserMessageQueryBuilder) },
        };
    }
}
