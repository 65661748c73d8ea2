/*
 * Builds field selections for the GraphQL type Attachment. The generic base builder receives a
 * fixed type name and a static table of fifteen descriptors, all of them plain scalars. Each field
 * gets a With method, which forwards the name, an optional alias and optional skip/include
 * directives to WithScalarField, and an Except method, which forwards the name to ExceptField. The
 * return type is always AttachmentQueryBuilder, so selections chain. No member takes a nested
 * builder, so the selections made here never contain a sub-selection.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    
    
    public class AttachmentQueryBuilder : GraphQlQueryBuilder<AttachmentQueryBuilder>
    {
        
        /// <summary>
        /// The literal "Attachment" is what the base class gets as the type name. It is independent
        /// of the class name and of the field table.
        /// </summary>
        protected override string TypeName
        {
            get
            {
                return "Attachment";
            }
        }

    /// <summary>
    /// Fifteen descriptors, none flagged IsComplex and none naming a QueryBuilderType. This matches
    /// the selectors below, which all use WithScalarField. The static readonly array is created
    /// once and shared by all instances.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata {
            Name = "Id"
        },
        new GraphQlFieldMetadata {
            Name = "CompanyId"
        },
        new GraphQlFieldMetadata {
            Name = "CreatedBy"
        },
        new GraphQlFieldMetadata {
            Name = "ModifiedBy"
        },
        new GraphQlFieldMetadata {
            Name = "CreatedByEmail"
        },
        new GraphQlFieldMetadata {
            Name = "ModifiedByEmail"
        },
        new GraphQlFieldMetadata {
            Name = "FileName"
        },
        new GraphQlFieldMetadata {
            Name = "CreatedAt"
        },
        new GraphQlFieldMetadata {
            Name = "ModifiedAt"
        },
        new GraphQlFieldMetadata {
            Name = "IsPublic"
        },
        new GraphQlFieldMetadata {
            Name = "Size"
        },
        new GraphQlFieldMetadata {
            Name = "InvoiceId"
        },
        new GraphQlFieldMetadata {
            Name = "SourceSystem"
        },
        new GraphQlFieldMetadata {
            Name = "ConfirmationStatus"
        },
        new GraphQlFieldMetadata {
            Name = "ConfirmationType"
        }};

        /// <summary>
        /// Exposes the shared static array directly, with no copy, as a read-only list of fifteen
        /// entries in declaration order.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        /// <summary>
        /// Like every selector here, it wraps skip and include into a new two-element array on each
        /// call, so nulls reach the base when a directive is omitted. The last argument is null.
        /// </summary>
        public AttachmentQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("Id", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// The literal "Id" must stay identical to the WithId literal and the first metadata entry,
        /// since the three are matched only by this string.
        /// </summary>
        public AttachmentQueryBuilder ExceptId()
        {
            return this.ExceptField("Id");
        }

        public AttachmentQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CompanyId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptCompanyId()
        {
            return this.ExceptField("CompanyId");
        }

        public AttachmentQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CreatedBy", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptCreatedBy()
        {
            return this.ExceptField("CreatedBy");
        }

        public AttachmentQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("ModifiedBy", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptModifiedBy()
        {
            return this.ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Both audit pairs, CreatedBy/CreatedByEmail and ModifiedBy/ModifiedByEmail, are separate
        /// fields. Selecting one does not select its partner.
        /// </summary>
        public AttachmentQueryBuilder WithCreatedByEmail(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CreatedByEmail", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptCreatedByEmail()
        {
            return this.ExceptField("CreatedByEmail");
        }

        public AttachmentQueryBuilder WithModifiedByEmail(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("ModifiedByEmail", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptModifiedByEmail()
        {
            return this.ExceptField("ModifiedByEmail");
        }

        public AttachmentQueryBuilder WithFileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("FileName", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptFileName()
        {
            return this.ExceptField("FileName");
        }

        /// <summary>
        /// Each call adds only this one field. Requesting both timestamps takes two chained calls,
        /// e.g. WithCreatedAt().WithModifiedAt().
        /// </summary>
        public AttachmentQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CreatedAt", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptCreatedAt()
        {
            return this.ExceptField("CreatedAt");
        }

        public AttachmentQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("ModifiedAt", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptModifiedAt()
        {
            return this.ExceptField("ModifiedAt");
        }

        /// <summary>
        /// An alias lets two selections of the same field coexist under different keys in the
        /// response. Without one, the field name "IsPublic" is the key.
        /// </summary>
        public AttachmentQueryBuilder WithIsPublic(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("IsPublic", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptIsPublic()
        {
            return this.ExceptField("IsPublic");
        }

        /// <summary>
        /// Requests only the stored Size value. Nothing in this class computes or converts it.
        /// </summary>
        public AttachmentQueryBuilder WithSize(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("Size", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptSize()
        {
            return this.ExceptField("Size");
        }

        /// <summary>
        /// InvoiceId is requested as a plain scalar; this class has no object field for the invoice
        /// itself.
        /// </summary>
        public AttachmentQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("InvoiceId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptInvoiceId()
        {
            return this.ExceptField("InvoiceId");
        }

        public AttachmentQueryBuilder WithSourceSystem(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("SourceSystem", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptSourceSystem()
        {
            return this.ExceptField("SourceSystem");
        }

        /// <summary>
        /// ConfirmationStatus and ConfirmationType are independent fields with their own
        /// With/Except pairs.
        /// </summary>
        public AttachmentQueryBuilder WithConfirmationStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("ConfirmationStatus", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptConfirmationStatus()
        {
            return this.ExceptField("ConfirmationStatus");
        }

        public AttachmentQueryBuilder WithConfirmationType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("ConfirmationType", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public AttachmentQueryBuilder ExceptConfirmationType()
        {
            // The name string is the sole link between this call and the metadata entry, so a typo
            // here would not be caught by the compiler.
            return this.ExceptField("ConfirmationType");
        }

        /// <summary>
        /// The parameterless constructor passes two nulls to the base and does nothing else. The
        /// field table is static, so it is already set up.
        /// </summary>
        public AttachmentQueryBuilder() : 
                base(null, null)
        {
        }
    }

}
