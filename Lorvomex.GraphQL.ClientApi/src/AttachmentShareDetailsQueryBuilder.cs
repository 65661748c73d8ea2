/*
 * Describes the AttachmentShareDetails GraphQL type to GraphQlQueryBuilder and provides typed
 * With/Except methods over its 11 fields. Recipients and Attachments are object fields. Their
 * nested selections come from RecipientDetailsQueryBuilder and AttachmentDetailsQueryBuilder,
 * which match the QueryBuilderType in their metadata entries. Every other field, including
 * RelatedSourceIds, goes through WithScalarField with the caller's alias and directives. The
 * metadata array is static and shared by all instances, and every method returns the builder type
 * so calls can be chained.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for AttachmentShareDetails GraphQL type
    /// </summary>
    public class AttachmentShareDetailsQueryBuilder: GraphQlQueryBuilder<AttachmentShareDetailsQueryBuilder>
    {
        /// <summary>
        /// Metadata for all available fields on AttachmentShareDetails
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Id", IsComplex = false },
            new GraphQlFieldMetadata { Name = "Name", IsComplex = false },
            new GraphQlFieldMetadata { Name = "IsProtected", IsComplex = false },
            new GraphQlFieldMetadata { Name = "ExpirationDate", IsComplex = false },
            new GraphQlFieldMetadata { Name = "IsActive", IsComplex = false },
            new GraphQlFieldMetadata { Name = "NumberOfDocs", IsComplex = false },
            new GraphQlFieldMetadata { Name = "OverallSize", IsComplex = false },
            new GraphQlFieldMetadata { Name = "RelatedSourceIds", IsComplex = true },
            new GraphQlFieldMetadata { Name = "ShareLink", IsComplex = false },
            new GraphQlFieldMetadata { Name = "Recipients", IsComplex = true, QueryBuilderType = typeof(RecipientDetailsQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Attachments", IsComplex = true, QueryBuilderType = typeof(AttachmentDetailsQueryBuilder) }
        };

        /// <summary>
        /// Literal type name handed to the base class; it is written out, so renaming the class
        /// leaves it unchanged.
        /// </summary>
        protected override string TypeName => "AttachmentShareDetails";

        /// <summary>
        /// The same static array is returned for every instance, with its 11 entries in the order
        /// declared above.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Field: Id
        /// </summary>
        public AttachmentShareDetailsQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // For WithId(alias: "shareId", skip: s) the call becomes WithScalarField("Id",
            // "shareId", {s, null}, null); the directive array always has two slots, skip first
            // and include second.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Id
        /// </summary>
        public AttachmentShareDetailsQueryBuilder ExceptId()
        {
            // ExceptField receives only the field name, never an alias or directives.
            return ExceptField("Id");
        }

        /// <summary>
        /// Field: Name
        /// </summary>
        public AttachmentShareDetailsQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Name
        /// </summary>
        public AttachmentShareDetailsQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// Field: IsProtected
        /// </summary>
        public AttachmentShareDetailsQueryBuilder WithIsProtected(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsProtected", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: IsProtected
        /// </summary>
        public AttachmentShareDetailsQueryBuilder ExceptIsProtected()
        {
            return ExceptField("IsProtected");
        }

        /// <summary>
        /// Field: ExpirationDate
        /// </summary>
        public AttachmentShareDetailsQueryBuilder WithExpirationDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // ExpirationDate is requested as a scalar; no date formatting or parsing happens in
            // this builder.
            return WithScalarField("ExpirationDate", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: ExpirationDate
        /// </summary>
        public AttachmentShareDetailsQueryBuilder ExceptExpirationDate()
        {
            return ExceptField("ExpirationDate");
        }

        /// <summary>
        /// Field: IsActive
        /// </summary>
        public AttachmentShareDetailsQueryBuilder WithIsActive(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsActive", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: IsActive
        /// </summary>
        public AttachmentShareDetailsQueryBuilder ExceptIsActive()
        {
            return ExceptField("IsActive");
        }

        /// <summary>
        /// Field: NumberOfDocs
        /// </summary>
        public AttachmentShareDetailsQueryBuilder WithNumberOfDocs(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // NumberOfDocs and OverallSize are plain scalars; this class only names them and
            // computes nothing from them.
            return WithScalarField("NumberOfDocs", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: NumberOfDocs
        /// </summary>
        public AttachmentShareDetailsQueryBuilder ExceptNumberOfDocs()
        {
            return ExceptField("NumberOfDocs");
        }

        /// <summary>
        /// Field: OverallSize
        /// </summary>
        public AttachmentShareDetailsQueryBuilder WithOverallSize(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("OverallSize", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: OverallSize
        /// </summary>
        public AttachmentShareDetailsQueryBuilder ExceptOverallSize()
        {
            return ExceptField("OverallSize");
        }

        /// <summary>
        /// Field: RelatedSourceIds
        /// </summary>
        public AttachmentShareDetailsQueryBuilder WithRelatedSourceIds(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // RelatedSourceIds carries IsComplex = true in the metadata but no QueryBuilderType,
            // and this method selects it with WithScalarField and no nested builder.
            return WithScalarField("RelatedSourceIds", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: RelatedSourceIds
        /// </summary>
        public AttachmentShareDetailsQueryBuilder ExceptRelatedSourceIds()
        {
            return ExceptField("RelatedSourceIds");
        }

        /// <summary>
        /// Field: ShareLink
        /// </summary>
        public AttachmentShareDetailsQueryBuilder WithShareLink(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ShareLink", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: ShareLink
        /// </summary>
        public AttachmentShareDetailsQueryBuilder ExceptShareLink()
        {
            return ExceptField("ShareLink");
        }

        /// <summary>
        /// Field: Recipients
        /// </summary>
        public AttachmentShareDetailsQueryBuilder WithRecipients(RecipientDetailsQueryBuilder recipientDetailsQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The nested RecipientDetailsQueryBuilder passed in decides which recipient fields
            // appear under Recipients; the last argument is null here, as in every With method in
            // this class.
            return WithObjectField("Recipients", alias, recipientDetailsQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Recipients
        /// </summary>
        public AttachmentShareDetailsQueryBuilder ExceptRecipients()
        {
            // Excluding Recipients needs no nested builder; the name alone identifies the field.
            return ExceptField("Recipients");
        }

        /// <summary>
        /// Field: Attachments
        /// </summary>
        public AttachmentShareDetailsQueryBuilder WithAttachments(AttachmentDetailsQueryBuilder attachmentDetailsQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Follows the same pattern as WithRecipients, but the nested selection uses
            // AttachmentDetailsQueryBuilder, the type recorded for Attachments in the metadata
            // table; changing one without the other would leave them out of step.
            return WithObjectField("Attachments", alias, attachmentDetailsQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Attachments
        /// </summary>
        public AttachmentShareDetailsQueryBuilder ExceptAttachments()
        {
            return ExceptField("Attachments");
        }

        /// <summary>
        /// Parameterless constructor that passes null for both base arguments; no other constructor
        /// is declared here.
        /// </summary>
        public AttachmentShareDetailsQueryBuilder() : base(null, null) { }
    }
}
