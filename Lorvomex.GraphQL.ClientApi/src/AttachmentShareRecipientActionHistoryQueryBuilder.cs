/*
 * Describes the AttachmentShareRecipientActionHistory GraphQL type to GraphQlQueryBuilder with
 * With/Except method pairs for its 6 scalar fields. Each With method hands WithScalarField four
 * things: the field's literal name, the optional alias, a two-slot directive array holding skip
 * then include, and null as the last argument. Each Except method hands ExceptField the same
 * literal. No field here nests another builder.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for AttachmentShareRecipientActionHistory GraphQL type
    /// </summary>
    public class AttachmentShareRecipientActionHistoryQueryBuilder: GraphQlQueryBuilder<AttachmentShareRecipientActionHistoryQueryBuilder>
    {
        /// <summary>
        /// Metadata for all available fields on AttachmentShareRecipientActionHistory
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "AttachmentShareRecipientActionType", IsComplex = false },
            new GraphQlFieldMetadata { Name = "AttachmentConfirmationType", IsComplex = false },
            new GraphQlFieldMetadata { Name = "UserName", IsComplex = false },
            new GraphQlFieldMetadata { Name = "Date", IsComplex = false },
            new GraphQlFieldMetadata { Name = "Filename", IsComplex = false },
            new GraphQlFieldMetadata { Name = "RejectedReason", IsComplex = false }
        };

        /// <summary>
        /// Literal type name given to the base; it spells out the full GraphQL type name instead of
        /// deriving it from the class.
        /// </summary>
        protected override string TypeName => "AttachmentShareRecipientActionHistory";

        /// <summary>
        /// Static table of 6 entries, shared across instances and exposed read-only.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Field: AttachmentShareRecipientActionType
        /// </summary>
        public AttachmentShareRecipientActionHistoryQueryBuilder WithAttachmentShareRecipientActionType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The first field's name repeats the type-name prefix, so the long literal must be
            // copied exactly in the Except method and the metadata;
            // WithAttachmentShareRecipientActionType("action") sends
            // "AttachmentShareRecipientActionType" with alias "action" and directives {null,
            // null}.
            return WithScalarField("AttachmentShareRecipientActionType", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: AttachmentShareRecipientActionType
        /// </summary>
        public AttachmentShareRecipientActionHistoryQueryBuilder ExceptAttachmentShareRecipientActionType()
        {
            return ExceptField("AttachmentShareRecipientActionType");
        }

        /// <summary>
        /// Field: AttachmentConfirmationType
        /// </summary>
        public AttachmentShareRecipientActionHistoryQueryBuilder WithAttachmentConfirmationType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AttachmentConfirmationType", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: AttachmentConfirmationType
        /// </summary>
        public AttachmentShareRecipientActionHistoryQueryBuilder ExceptAttachmentConfirmationType()
        {
            return ExceptField("AttachmentConfirmationType");
        }

        /// <summary>
        /// Field: UserName
        /// </summary>
        public AttachmentShareRecipientActionHistoryQueryBuilder WithUserName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("UserName", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: UserName
        /// </summary>
        public AttachmentShareRecipientActionHistoryQueryBuilder ExceptUserName()
        {
            return ExceptField("UserName");
        }

        /// <summary>
        /// Field: Date
        /// </summary>
        public AttachmentShareRecipientActionHistoryQueryBuilder WithDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Passing an alias, as in WithDate("actionDate"), forwards that name alongside "Date"
            // to WithScalarField; in GraphQL an alias renames the field's key in the response,
            // which keeps a short generic name like Date distinguishable.
            return WithScalarField("Date", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Date
        /// </summary>
        public AttachmentShareRecipientActionHistoryQueryBuilder ExceptDate()
        {
            return ExceptField("Date");
        }

        /// <summary>
        /// Field: Filename
        /// </summary>
        public AttachmentShareRecipientActionHistoryQueryBuilder WithFilename(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal is "Filename" with a lowercase n, matching this type's metadata; it
            // differs from the "FileName" used by other builders in this namespace.
            return WithScalarField("Filename", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Filename
        /// </summary>
        public AttachmentShareRecipientActionHistoryQueryBuilder ExceptFilename()
        {
            return ExceptField("Filename");
        }

        /// <summary>
        /// Field: RejectedReason
        /// </summary>
        public AttachmentShareRecipientActionHistoryQueryBuilder WithRejectedReason(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // RejectedReason is a plain scalar selected like the others; nothing here ties it to a
            // particular action type.
            return WithScalarField("RejectedReason", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: RejectedReason
        /// </summary>
        public AttachmentShareRecipientActionHistoryQueryBuilder ExceptRejectedReason()
        {
            // Only the name is passed to ExceptField.
            return ExceptField("RejectedReason");
        }

        /// <summary>
        /// Passes null for both base constructor arguments; it is the only constructor declared.
        /// </summary>
        public AttachmentShareRecipientActionHistoryQueryBuilder() : base(null, null) { }
    }
}
