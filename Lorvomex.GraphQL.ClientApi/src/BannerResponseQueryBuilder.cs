/*
 * Builds the field selection for the BannerResponse GraphQL type, which has fourteen scalar fields
 * and no nested objects. Each field has a With method that forwards its literal name, an optional
 * alias and skip/include directives to WithScalarField, and an Except method that forwards the
 * same name to ExceptField. Each method returns the builder's own type, so calls chain. The static
 * metadata array, exposed through AllFields, lists the same fourteen names in the same order as
 * the methods. A field added or renamed needs its string changed in the With method, the Except
 * method and the metadata together.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class BannerResponseQueryBuilder : GraphQlQueryBuilder<BannerResponseQueryBuilder>
    {
        /// <summary>
        /// The alias is null when the caller omits it; skip and include are always placed in a new
        /// two-element array in that order, even when both are null, and what happens with null
        /// slots is left to the base method.
        /// </summary>
        public BannerResponseQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Takes no alias or directives: only the field name is forwarded, so it has to match the
        /// name used by WithName and by the metadata entry.
        /// </summary>
        public BannerResponseQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        public BannerResponseQueryBuilder WithTitle(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Title", alias, new GraphQlDirective[] { skip, include });
        }

        public BannerResponseQueryBuilder ExceptTitle()
        {
            return ExceptField("Title");
        }

        public BannerResponseQueryBuilder WithDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Description", alias, new GraphQlDirective[] { skip, include });
        }

        public BannerResponseQueryBuilder ExceptDescription()
        {
            return ExceptField("Description");
        }

        /// <summary>
        /// BannerType is handled as a scalar like every other field here; its metadata entry sets
        /// no IsComplex flag or QueryBuilderType, so no nested builder is passed.
        /// </summary>
        public BannerResponseQueryBuilder WithBannerType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("BannerType", alias, new GraphQlDirective[] { skip, include });
        }

        public BannerResponseQueryBuilder ExceptBannerType()
        {
            return ExceptField("BannerType");
        }

        /// <summary>
        /// StartDateTime and EndDateTime are independent scalar selections; either can be requested
        /// or excluded without the other.
        /// </summary>
        public BannerResponseQueryBuilder WithStartDateTime(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("StartDateTime", alias, new GraphQlDirective[] { skip, include });
        }

        public BannerResponseQueryBuilder ExceptStartDateTime()
        {
            return ExceptField("StartDateTime");
        }

        public BannerResponseQueryBuilder WithEndDateTime(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("EndDateTime", alias, new GraphQlDirective[] { skip, include });
        }

        public BannerResponseQueryBuilder ExceptEndDateTime()
        {
            return ExceptField("EndDateTime");
        }

        public BannerResponseQueryBuilder WithDestinationSystem(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DestinationSystem", alias, new GraphQlDirective[] { skip, include });
        }

        public BannerResponseQueryBuilder ExceptDestinationSystem()
        {
            return ExceptField("DestinationSystem");
        }

        /// <summary>
        /// IsDraft and Status follow the same scalar pattern; each is selected or excluded
        /// separately.
        /// </summary>
        public BannerResponseQueryBuilder WithIsDraft(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsDraft", alias, new GraphQlDirective[] { skip, include });
        }

        public BannerResponseQueryBuilder ExceptIsDraft()
        {
            return ExceptField("IsDraft");
        }

        public BannerResponseQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include });
        }

        public BannerResponseQueryBuilder ExceptStatus()
        {
            return ExceptField("Status");
        }

        /// <summary>
        /// Id, CreatedAt, CreatedBy, ModifiedAt and ModifiedBy form the same group of fields that
        /// UserTenantProfileQueryBuilder declares with identical names.
        /// </summary>
        public BannerResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public BannerResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public BannerResponseQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public BannerResponseQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public BannerResponseQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public BannerResponseQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public BannerResponseQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public BannerResponseQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        /// <summary>
        /// ModifiedBy is the last field both in method order and in the metadata array.
        /// </summary>
        public BannerResponseQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public BannerResponseQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Parameterless so a builder can be created with new and then shaped through chained With
        /// and Except calls; null goes to both base constructor arguments.
        /// </summary>
        public BannerResponseQueryBuilder() : base(null, null) { }
        
        /// <summary>
        /// GraphQL type name string supplied to the base class through this protected override.
        /// </summary>
        protected override string TypeName => "BannerResponse";
        /// <summary>
        /// Static readonly, so one array is shared by all instances; readonly fixes the reference,
        /// not the elements. Fourteen entries, one per With/Except pair, none marked complex.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata
            {
                Name = "Name",
            },
            new GraphQlFieldMetadata
            {
                Name = "Title",
            },
            new GraphQlFieldMetadata
            {
                Name = "Description",
            },
            new GraphQlFieldMetadata
            {
                Name = "BannerType",
            },
            new GraphQlFieldMetadata
            {
                Name = "StartDateTime",
            },
            new GraphQlFieldMetadata
            {
                Name = "EndDateTime",
            },
            new GraphQlFieldMetadata
            {
                Name = "DestinationSystem",
            },
            new GraphQlFieldMetadata
            {
                Name = "IsDraft",
            },
            new GraphQlFieldMetadata
            {
                Name = "Status",
            },
            new GraphQlFieldMetadata
            {
                Name = "Id",
            },
            new GraphQlFieldMetadata
            {
                Name = "CreatedAt",
            },
            new GraphQlFieldMetadata
            {
                Name = "CreatedBy",
            },
            new GraphQlFieldMetadata
            {
                Name = "ModifiedAt",
            },
            new GraphQlFieldMetadata
            {
                Name = "ModifiedBy",
            },
        };
        /// <summary>
        /// Returns the shared array itself as an IReadOnlyList; no copy is made on each access.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    }
}
