/*
 * Describes the Tag GraphQL type to GraphQlQueryBuilder, with With/Except pairs for its 3 scalar
 * fields Id, Name and IsActive. Each With method forwards the name, the alias and the skip/include
 * pair to WithScalarField, and each Except method forwards the name to ExceptField. All of them
 * return TagQueryBuilder so calls can be chained.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for Tag GraphQL type
    /// </summary>
    public class TagQueryBuilder: GraphQlQueryBuilder<TagQueryBuilder>
    {
        /// <summary>
        /// Metadata for all available fields on Tag
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Id", IsComplex = false },
            new GraphQlFieldMetadata { Name = "Name", IsComplex = false },
            new GraphQlFieldMetadata { Name = "IsActive", IsComplex = false }
        };

        /// <summary>
        /// The literal "Tag" is the type name reported to the base.
        /// </summary>
        protected override string TypeName => "Tag";

        /// <summary>
        /// Static 3-entry table shared by all instances.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Field: Id
        /// </summary>
        public TagQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // WithId("tagId") forwards "Id", alias "tagId", directives {null, null} and a final
            // null.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Id
        /// </summary>
        public TagQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        /// <summary>
        /// Field: Name
        /// </summary>
        public TagQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Name
        /// </summary>
        public TagQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// Field: IsActive
        /// </summary>
        public TagQueryBuilder WithIsActive(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsActive", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: IsActive
        /// </summary>
        public TagQueryBuilder ExceptIsActive()
        {
            // Passes only the name; it must match "IsActive" in WithIsActive and in the metadata.
            return ExceptField("IsActive");
        }

        /// <summary>
        /// Passes null for both base constructor arguments; it is the only constructor declared.
        /// </summary>
        public TagQueryBuilder() : base(null, null) { }
    }
}
