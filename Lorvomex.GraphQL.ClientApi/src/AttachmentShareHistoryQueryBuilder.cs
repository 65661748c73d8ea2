/*
 * Describes the AttachmentShareHistory GraphQL type to GraphQlQueryBuilder and lets callers pick
 * among its 8 fields. Every field is a scalar, so each With method forwards to WithScalarField and
 * no nested builder is needed. Each Except method forwards the same literal name to ExceptField.
 * Each field name appears in three places: the metadata entry, the With call and the Except call.
 * All three must match for the field to be handled consistently.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for AttachmentShareHistory GraphQL type
    /// </summary>
    public class AttachmentShareHistoryQueryBuilder: GraphQlQueryBuilder<AttachmentShareHistoryQueryBuilder>
    {
        /// <summary>
        /// Metadata for all available fields on AttachmentShareHistory
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Id", IsComplex = false },
            new GraphQlFieldMetadata { Name = "DocumentShareId", IsComplex = false },
            new GraphQlFieldMetadata { Name = "OperationType", IsComplex = false },
            new GraphQlFieldMetadata { Name = "Message", IsComplex = false },
            new GraphQlFieldMetadata { Name = "UserEmail", IsComplex = false },
            new GraphQlFieldMetadata { Name = "OperationDate", IsComplex = false },
            new GraphQlFieldMetadata { Name = "DocumentId", IsComplex = false },
            new GraphQlFieldMetadata { Name = "FileName", IsComplex = false }
        };

        /// <summary>
        /// Literal GraphQL type name returned to the base; it does not depend on the C# class name.
        /// </summary>
        protected override string TypeName => "AttachmentShareHistory";

        /// <summary>
        /// Exposes the static 8-entry table, which every instance shares.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Field: Id
        /// </summary>
        public AttachmentShareHistoryQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // WithId("historyId", include: inc) expands to WithScalarField("Id", "historyId",
            // {null, inc}, null), with the skip slot left null.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Id
        /// </summary>
        public AttachmentShareHistoryQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        /// <summary>
        /// Field: DocumentShareId
        /// </summary>
        public AttachmentShareHistoryQueryBuilder WithDocumentShareId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // DocumentShareId is selected as a plain scalar; nothing in this type links it to a
            // nested share builder.
            return WithScalarField("DocumentShareId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: DocumentShareId
        /// </summary>
        public AttachmentShareHistoryQueryBuilder ExceptDocumentShareId()
        {
            return ExceptField("DocumentShareId");
        }

        /// <summary>
        /// Field: OperationType
        /// </summary>
        public AttachmentShareHistoryQueryBuilder WithOperationType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("OperationType", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: OperationType
        /// </summary>
        public AttachmentShareHistoryQueryBuilder ExceptOperationType()
        {
            return ExceptField("OperationType");
        }

        /// <summary>
        /// Field: Message
        /// </summary>
        public AttachmentShareHistoryQueryBuilder WithMessage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Message", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Message
        /// </summary>
        public AttachmentShareHistoryQueryBuilder ExceptMessage()
        {
            return ExceptField("Message");
        }

        /// <summary>
        /// Field: UserEmail
        /// </summary>
        public AttachmentShareHistoryQueryBuilder WithUserEmail(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // UserEmail is requested only by its field name; this builder does no email handling.
            return WithScalarField("UserEmail", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: UserEmail
        /// </summary>
        public AttachmentShareHistoryQueryBuilder ExceptUserEmail()
        {
            return ExceptField("UserEmail");
        }

        /// <summary>
        /// Field: OperationDate
        /// </summary>
        public AttachmentShareHistoryQueryBuilder WithOperationDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // OperationDate is only named here; no parsing or formatting happens in this class.
            return WithScalarField("OperationDate", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: OperationDate
        /// </summary>
        public AttachmentShareHistoryQueryBuilder ExceptOperationDate()
        {
            return ExceptField("OperationDate");
        }

        /// <summary>
        /// Field: DocumentId
        /// </summary>
        public AttachmentShareHistoryQueryBuilder WithDocumentId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DocumentId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: DocumentId
        /// </summary>
        public AttachmentShareHistoryQueryBuilder ExceptDocumentId()
        {
            return ExceptField("DocumentId");
        }

        /// <summary>
        /// Field: FileName
        /// </summary>
        public AttachmentShareHistoryQueryBuilder WithFileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal "FileName" uses a capital N here, unlike the "Filename" field of
            // AttachmentShareRecipientActionHistory; each string must match its own type's
            // metadata entry.
            return WithScalarField("FileName", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: FileName
        /// </summary>
        public AttachmentShareHistoryQueryBuilder ExceptFileName()
        {
            // ExceptField gets just the name, which matches the string used in WithFileName above.
            return ExceptField("FileName");
        }

        /// <summary>
        /// Passes null for both base constructor arguments; it is the only constructor declared.
        /// </summary>
        public AttachmentShareHistoryQueryBuilder() : base(null, null) { }
    }
}
