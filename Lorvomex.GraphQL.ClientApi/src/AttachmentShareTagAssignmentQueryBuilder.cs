/*
 * Describes the AttachmentShareTagAssignment GraphQL type to GraphQlQueryBuilder, with With and
 * Except methods for its 3 scalar fields Id, TagId and AttachmentShareId. The two identifier
 * fields are plain scalars, so selecting them does not pull in TagQueryBuilder or any share
 * builder. Each With call forwards the name, the alias and the skip/include pair to
 * WithScalarField.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for AttachmentShareTagAssignment GraphQL type
    /// </summary>
    public class AttachmentShareTagAssignmentQueryBuilder: GraphQlQueryBuilder<AttachmentShareTagAssignmentQueryBuilder>
    {
        /// <summary>
        /// Metadata for all available fields on AttachmentShareTagAssignment
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Id", IsComplex = false },
            new GraphQlFieldMetadata { Name = "TagId", IsComplex = false },
            new GraphQlFieldMetadata { Name = "AttachmentShareId", IsComplex = false }
        };

        /// <summary>
        /// Literal GraphQL type name reported to the base class.
        /// </summary>
        protected override string TypeName => "AttachmentShareTagAssignment";

        /// <summary>
        /// Static 3-entry table shared by all instances.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Field: Id
        /// </summary>
        public AttachmentShareTagAssignmentQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Id
        /// </summary>
        public AttachmentShareTagAssignmentQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        /// <summary>
        /// Field: TagId
        /// </summary>
        public AttachmentShareTagAssignmentQueryBuilder WithTagId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // WithTagId("tag") forwards "TagId", alias "tag", directives {null, null} and a final
            // null.
            return WithScalarField("TagId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: TagId
        /// </summary>
        public AttachmentShareTagAssignmentQueryBuilder ExceptTagId()
        {
            return ExceptField("TagId");
        }

        /// <summary>
        /// Field: AttachmentShareId
        /// </summary>
        public AttachmentShareTagAssignmentQueryBuilder WithAttachmentShareId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AttachmentShareId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: AttachmentShareId
        /// </summary>
        public AttachmentShareTagAssignmentQueryBuilder ExceptAttachmentShareId()
        {
            // Uses the same literal as WithAttachmentShareId; if the two strings differed, the
            // methods would act on different fields.
            return ExceptField("AttachmentShareId");
        }

        /// <summary>
        /// Passes null for both base constructor arguments; it is the only constructor declared.
        /// </summary>
        public AttachmentShareTagAssignmentQueryBuilder() : base(null, null) { }
    }
}
