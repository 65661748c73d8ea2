/*
 * Selects fields of the UpdateBannerResponse GraphQL type, which lists fourteen scalar fields: the
 * banner content and display fields, then Id and the created/modified audit pairs. Each With
 * method passes WithScalarField the literal field name, an optional alias and a two-slot
 * skip/include array. Each Except method passes only the name to ExceptField. The class hands
 * itself to GraphQlQueryBuilder as the type argument, so those base calls return
 * UpdateBannerResponseQueryBuilder and selections chain. No field here takes a nested builder,
 * because none is marked IsComplex.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UpdateBannerResponseQueryBuilder : GraphQlQueryBuilder<UpdateBannerResponseQueryBuilder>
    {
        /// <summary>
        /// This is the fixed GraphQL type name; every field literal below belongs to this type.
        /// </summary>
        protected override string TypeName => "UpdateBannerResponse";

        /// <summary>
        /// Static initializers run before any instance is created, so this instance initializer
        /// always finds AllFieldMetadata populated even though the array is declared after it.
        /// Every instance shares that one array.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// Each Name must equal the string literal in the matching With and Except methods, because
        /// those methods pass their own literals instead of reading this table.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata{Name = "Name"},
            new GraphQlFieldMetadata{Name = "Title"},
            new GraphQlFieldMetadata{Name = "Description"},
            new GraphQlFieldMetadata{Name = "BannerType"},
            new GraphQlFieldMetadata{Name = "StartDateTime"},
            new GraphQlFieldMetadata{Name = "EndDateTime"},
            new GraphQlFieldMetadata{Name = "DestinationSystem"},
            new GraphQlFieldMetadata{Name = "IsDraft"},
            new GraphQlFieldMetadata{Name = "Status"},
            new GraphQlFieldMetadata{Name = "Id"},
            new GraphQlFieldMetadata{Name = "CreatedAt"},
            new GraphQlFieldMetadata{Name = "CreatedBy"},
            new GraphQlFieldMetadata{Name = "ModifiedAt"},
            new GraphQlFieldMetadata{Name = "ModifiedBy"},
        };

        /// <summary>
        /// Nazwa Banera
        /// </summary>
        public UpdateBannerResponseQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // With an alias such as "bannerName", the response key becomes "bannerName" instead of
            // "Name", per GraphQL aliasing.
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removal passes only the field name; this method does not check that the field was added
        /// first.
        /// </summary>
        public UpdateBannerResponseQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// Tytuł baneru
        /// </summary>
        public UpdateBannerResponseQueryBuilder WithTitle(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // With no arguments, alias, skip and include are all null, so the array passed is {
            // null, null }.
            return WithScalarField("Title", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateBannerResponseQueryBuilder ExceptTitle()
        {
            return ExceptField("Title");
        }

        /// <summary>
        /// Opis Baneru
        /// </summary>
        public UpdateBannerResponseQueryBuilder WithDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Description", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateBannerResponseQueryBuilder ExceptDescription()
        {
            return ExceptField("Description");
        }

        /// <summary>
        /// Typ baneru
        /// </summary>
        public UpdateBannerResponseQueryBuilder WithBannerType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("BannerType", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateBannerResponseQueryBuilder ExceptBannerType()
        {
            return ExceptField("BannerType");
        }

        /// <summary>
        /// Data rozpoczęcia wyświetlania baneru
        /// </summary>
        public UpdateBannerResponseQueryBuilder WithStartDateTime(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // GraphQL field names are case-sensitive, so the literal must keep the exact
            // "StartDateTime" casing.
            return WithScalarField("StartDateTime", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateBannerResponseQueryBuilder ExceptStartDateTime()
        {
            return ExceptField("StartDateTime");
        }

        /// <summary>
        /// Data zakończenia wyświetlania baneru
        /// </summary>
        public UpdateBannerResponseQueryBuilder WithEndDateTime(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("EndDateTime", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateBannerResponseQueryBuilder ExceptEndDateTime()
        {
            return ExceptField("EndDateTime");
        }

        /// <summary>
        /// System docelowy baneru
        /// </summary>
        public UpdateBannerResponseQueryBuilder WithDestinationSystem(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DestinationSystem", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateBannerResponseQueryBuilder ExceptDestinationSystem()
        {
            return ExceptField("DestinationSystem");
        }

        /// <summary>
        /// Flaga baneru 
        /// </summary>
        public UpdateBannerResponseQueryBuilder WithIsDraft(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Passing only include leaves the first slot null, so the array becomes { null,
            // include }.
            return WithScalarField("IsDraft", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateBannerResponseQueryBuilder ExceptIsDraft()
        {
            return ExceptField("IsDraft");
        }

        /// <summary>
        /// Status baneru, w systemie wyliczany automatycznie na podstawie Daty rozpoczęcia i Daty zakończenia baneru
        /// </summary>
        public UpdateBannerResponseQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // This builder only decides whether Status is requested; it has no way to set the
            // value.
            return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateBannerResponseQueryBuilder ExceptStatus()
        {
            return ExceptField("Status");
        }

        /// <summary>
        /// Id and the four audit fields after it are added the same way as the banner fields above.
        /// </summary>
        public UpdateBannerResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateBannerResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        /// <summary>
        /// CreatedAt and CreatedBy, like ModifiedAt and ModifiedBy, are separate scalar fields and
        /// must each be selected with their own call.
        /// </summary>
        public UpdateBannerResponseQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateBannerResponseQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public UpdateBannerResponseQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateBannerResponseQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public UpdateBannerResponseQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateBannerResponseQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public UpdateBannerResponseQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateBannerResponseQueryBuilder ExceptModifiedBy()
        {
            // Like the other Except methods, this returns the builder, so it can end a chain or
            // continue it.
            return ExceptField("ModifiedBy");
        }
    }
}
