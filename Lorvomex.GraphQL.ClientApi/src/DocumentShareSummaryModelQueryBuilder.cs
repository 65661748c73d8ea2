/*
 * Builds field selections for the GraphQL type DocumentShareSummaryModel. A fixed type name and a
 * static table of ten descriptors are given to the generic base builder. Each field has a With
 * method, which forwards its name, optional alias and skip/include directives to WithScalarField,
 * and an Except method, which removes it by name through ExceptField. RelatedSourceIds and TagIds
 * are flagged complex in the table without a nested builder type, and their With methods take no
 * builder. Every selector returns this builder's type, so calls chain.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Document share summary page entity
    /// </summary>
    public class DocumentShareSummaryModelQueryBuilder : GraphQlQueryBuilder<DocumentShareSummaryModelQueryBuilder>
    {
        
        /// <summary>
        /// The type name passed to the base is this literal, not the class name with its
        /// QueryBuilder suffix removed.
        /// </summary>
        protected override string TypeName
        {
            get
            {
                return "DocumentShareSummaryModel";
            }
        }

    /// <summary>
    /// Ten descriptors shared by all instances. Only RelatedSourceIds and TagIds carry IsComplex,
    /// and neither sets QueryBuilderType, so the table gives no nested builder for them.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata {
            Name = "Id"
        },
        new GraphQlFieldMetadata {
            Name = "Name"
        },
        new GraphQlFieldMetadata {
            Name = "NumberOfDocs"
        },
        new GraphQlFieldMetadata {
            Name = "OverallSize"
        },
        new GraphQlFieldMetadata {
            Name = "CreationDate"
        },
        new GraphQlFieldMetadata {
            Name = "IsActive"
        },
        new GraphQlFieldMetadata {
            Name = "ShareLink"
        },
        new GraphQlFieldMetadata {
            Name = "IsProtected"
        },
        new GraphQlFieldMetadata {
            Name = "RelatedSourceIds",
            IsComplex = true
        },
        new GraphQlFieldMetadata {
            Name = "TagIds",
            IsComplex = true
        }};

        /// <summary>
        /// Hands out the static array itself as a read-only list; the ten entries keep their
        /// declaration order.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        /// <summary>
        /// Entity's identifier
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directives are always sent as a pair in a new array, so an omitted skip or
            // include arrives at the base as a null element.
            return this.WithScalarField("Id", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Entity's identifier
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder ExceptId()
        {
            return this.ExceptField("Id");
        }

        /// <summary>
        /// Name of the entity
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("Name", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Name of the entity
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder ExceptName()
        {
            return this.ExceptField("Name");
        }

        /// <summary>
        /// Number of documents in the entity
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder WithNumberOfDocs(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // NumberOfDocs and OverallSize are requested as stored values. The class does not
            // count documents or sum sizes itself.
            return this.WithScalarField("NumberOfDocs", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Number of documents in the entity
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder ExceptNumberOfDocs()
        {
            return this.ExceptField("NumberOfDocs");
        }

        /// <summary>
        /// Overall size of all files in the entity
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder WithOverallSize(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("OverallSize", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Overall size of all files in the entity
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder ExceptOverallSize()
        {
            return this.ExceptField("OverallSize");
        }

        /// <summary>
        /// Creation date
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder WithCreationDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Requests CreationDate as returned by the server; this class does no date handling.
            return this.WithScalarField("CreationDate", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Creation date
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder ExceptCreationDate()
        {
            return this.ExceptField("CreationDate");
        }

        /// <summary>
        /// Is flag to determine share is active or not
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder WithIsActive(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // IsActive and IsProtected are separate flags with separate selectors. Selecting one
            // does not pull in the other.
            return this.WithScalarField("IsActive", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Is flag to determine share is active or not
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder ExceptIsActive()
        {
            return this.ExceptField("IsActive");
        }

        /// <summary>
        /// Share link
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder WithShareLink(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // ShareLink is selected as a plain scalar; the builder passes no arguments for it.
            return this.WithScalarField("ShareLink", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Share link
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder ExceptShareLink()
        {
            return this.ExceptField("ShareLink");
        }

        /// <summary>
        /// Is flag to determine share is protected or not
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder WithIsProtected(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("IsProtected", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Is flag to determine share is protected or not
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder ExceptIsProtected()
        {
            return this.ExceptField("IsProtected");
        }

        /// <summary>
        /// related source ids
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder WithRelatedSourceIds(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Although RelatedSourceIds is flagged complex in the metadata, this selector adds it
            // through WithScalarField and accepts no nested builder, so no sub-fields can be
            // chosen for it.
            return this.WithScalarField("RelatedSourceIds", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// related source ids
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder ExceptRelatedSourceIds()
        {
            return this.ExceptField("RelatedSourceIds");
        }

        /// <summary>
        /// related tag ids
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder WithTagIds(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // TagIds follows the same path as RelatedSourceIds: it is complex in the metadata but
            // selected here as a scalar with no sub-selection.
            return this.WithScalarField("TagIds", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// related tag ids
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder ExceptTagIds()
        {
            // Removal is by name only, so the IsComplex flag does not change how this call
            // behaves.
            return this.ExceptField("TagIds");
        }

        /// <summary>
        /// The sole constructor forwards two nulls to the base constructor.
        /// </summary>
        public DocumentShareSummaryModelQueryBuilder() : 
                base(null, null)
        {
        }
    }

}
