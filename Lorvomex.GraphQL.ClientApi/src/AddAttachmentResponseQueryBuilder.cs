/*
 * Builds the GraphQL selection for an AddAttachmentResponse object. A static metadata array lists
 * its nine fields, none flagged complex, and each With method adds one of them by name while the
 * matching Except method drops it. Because the class passes itself as the generic argument of
 * GraphQlQueryBuilder, every method returns this builder type and calls can be chained, for
 * example WithId().WithFileName("name").ExceptSize().
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AddAttachmentResponseQueryBuilder :
            GraphQlQueryBuilder<AddAttachmentResponseQueryBuilder>
        {
            /// <summary>
            /// Literal GraphQL type name handed to the base class through this override; it is a
            /// plain string, so renaming the C# class does not change it.
            /// </summary>
            protected override string TypeName => "AddAttachmentResponse";

            /// <summary>
            /// Static, so one array is shared by every instance; each entry sets only Name and
            /// leaves IsComplex and QueryBuilderType unset, so no field here takes a nested
            /// builder.
            /// </summary>
            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    // A new field on the schema type needs an entry here and a With/Except pair
                    // below, spelled the same in all three places.
                    Name = "Id", 
                },
                new GraphQlFieldMetadata
                {
                    Name = "CompanyId", 
                },
                new GraphQlFieldMetadata
                {
                    Name = "CreatedBy", 
                },
                new GraphQlFieldMetadata
                {
                    Name = "FileName", 
                },
                new GraphQlFieldMetadata
                {
                    Name = "CreatedAt", 
                },
                new GraphQlFieldMetadata
                {
                    Name = "IsPublic", 
                },
                new GraphQlFieldMetadata
                {
                    Name = "Size", 
                },
                new GraphQlFieldMetadata
                {
                    Name = "SourceId", 
                },
                new GraphQlFieldMetadata
                {
                    Name = "SourceSystem", 
                },
            };

            /// <summary>
            /// Returns the shared array through the read-only interface by reference, without
            /// copying, so all instances report the same nine entries.
            /// </summary>
            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            /// <summary>
            /// alias, when not null, renames the field in the returned data; skip and include are
            /// optional directive objects that may each be left null.
            /// </summary>
            public AddAttachmentResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // The directive array always has two slots, skip first and include second, even
                // when both are null; the last argument is passed as null here, as in every other
                // With method of these builders.
                return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
            }

            /// <summary>
            /// Removes the field by the same literal name WithId adds it under, so the two strings
            /// must stay identical.
            /// </summary>
            public AddAttachmentResponseQueryBuilder ExceptId()
            {
                return ExceptField("Id");
            }
            public AddAttachmentResponseQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public AddAttachmentResponseQueryBuilder ExceptCompanyId()
            {
                return ExceptField("CompanyId");
            }
            public AddAttachmentResponseQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public AddAttachmentResponseQueryBuilder ExceptCreatedBy()
            {
                return ExceptField("CreatedBy");
            }
            public AddAttachmentResponseQueryBuilder WithFileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("FileName", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public AddAttachmentResponseQueryBuilder ExceptFileName()
            {
                return ExceptField("FileName");
            }
            public AddAttachmentResponseQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public AddAttachmentResponseQueryBuilder ExceptCreatedAt()
            {
                return ExceptField("CreatedAt");
            }
            public AddAttachmentResponseQueryBuilder WithIsPublic(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("IsPublic", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public AddAttachmentResponseQueryBuilder ExceptIsPublic()
            {
                return ExceptField("IsPublic");
            }
            public AddAttachmentResponseQueryBuilder WithSize(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("Size", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public AddAttachmentResponseQueryBuilder ExceptSize()
            {
                return ExceptField("Size");
            }
            public AddAttachmentResponseQueryBuilder WithSourceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("SourceId", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public AddAttachmentResponseQueryBuilder ExceptSourceId()
            {
                return ExceptField("SourceId");
            }
            public AddAttachmentResponseQueryBuilder WithSourceSystem(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("SourceSystem", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public AddAttachmentResponseQueryBuilder ExceptSourceSystem()
            {
                // SourceSystem is the last entry in AllFieldMetadata, and this pair follows the
                // same pattern as every pair above it.
                return ExceptField("SourceSystem");
            }
        }
}
