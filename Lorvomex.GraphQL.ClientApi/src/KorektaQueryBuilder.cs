/*
 * Builds field selections for a GraphQL type named "Korekta" through chained calls on a shared
 * generic base class. Each With method adds one field by name, with an optional alias and optional
 * skip and include directives. Each Except method hands a field name to the base class's
 * ExceptField. Scalar fields go through WithScalarField. The three nested fields instead take a
 * child query builder and go through WithObjectField. A static metadata array lists the same seven
 * names, marks the nested ones as complex with their builder types, and is exposed through
 * AllFields.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    #nullable enable
    /// <summary>
    /// The generic argument is this class itself, so the inherited WithScalarField, WithObjectField
    /// and ExceptField return KorektaQueryBuilder and chained calls keep access to the members
    /// declared here.
    /// </summary>
    public class KorektaQueryBuilder : GraphQlQueryBuilder<KorektaQueryBuilder>
    {
        /// <summary>
        /// The cause of the invoice correction.
        /// </summary>
        public KorektaQueryBuilder WithPrzyczynaKorekty(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // Skip and include are packed into a two-element array in that order, and either may
            // be null when the caller keeps the default; the last argument is always null in this
            // class.
            return WithScalarField("PrzyczynaKorekty", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The cause of the invoice correction.
        /// </summary>
        public KorektaQueryBuilder ExceptPrzyczynaKorekty()
        {
             // The field name here must be spelled exactly as in WithPrzyczynaKorekty and in
             // AllFieldMetadata, so a rename has to touch all three places.
             return ExceptField("PrzyczynaKorekty");
        }

        /// <summary>
        /// The correction type code ({1;2}).
        /// </summary>
        public KorektaQueryBuilder WithTypKorekty(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // Same pattern as WithPrzyczynaKorekty, with the field name "TypKorekty" passed as a
            // literal string.
            return WithScalarField("TypKorekty", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The correction type code ({1;2}).
        /// </summary>
        public KorektaQueryBuilder ExceptTypKorekty()
        {
             return ExceptField("TypKorekty");
        }

        /// <summary>
        /// Data about the corrected original invoice.
        /// </summary>
        public KorektaQueryBuilder WithFaKorygowana(
            DaneFaKorygowanejQueryBuilder? daneFaKorygowanejQueryBuilder,
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // Unlike the scalar methods, this one takes a child builder that shapes the
            // sub-selection of FaKorygowana; the parameter is nullable and is passed through
            // unchanged.
            return WithObjectField("FaKorygowana", alias, daneFaKorygowanejQueryBuilder, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// Data about the corrected original invoice.
        /// </summary>
        public KorektaQueryBuilder ExceptFaKorygowana()
        {
             return ExceptField("FaKorygowana");
        }

        /// <summary>
        /// The period to which the corrected invoice pertains.
        /// </summary>
        public KorektaQueryBuilder WithOkresFaKorygowanej(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("OkresFaKorygowanej", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The period to which the corrected invoice pertains.
        /// </summary>
        public KorektaQueryBuilder ExceptOkresFaKorygowanej()
        {
             return ExceptField("OkresFaKorygowanej");
        }

        /// <summary>
        /// The number of the corrected invoice.
        /// </summary>
        public KorektaQueryBuilder WithNrFaKorygowany(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("NrFaKorygowany", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The number of the corrected invoice.
        /// </summary>
        public KorektaQueryBuilder ExceptNrFaKorygowany()
        {
             return ExceptField("NrFaKorygowany");
        }

        /// <summary>
        /// The seller details as corrected.
        /// </summary>
        public KorektaQueryBuilder WithSprzedawca(
            PodmiotQueryBuilder? podmiotQueryBuilder,
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // Sprzedawca and Nabywca both take a PodmiotQueryBuilder, so one builder type
            // describes both parties while the field name tells them apart.
            return WithObjectField("Sprzedawca", alias, podmiotQueryBuilder, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The seller details as corrected.
        /// </summary>
        public KorektaQueryBuilder ExceptSprzedawca()
        {
             return ExceptField("Sprzedawca");
        }

        /// <summary>
        /// The buyer details as corrects.
        /// </summary>
        public KorektaQueryBuilder WithNabywca(
            PodmiotQueryBuilder? podmiotQueryBuilder,
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // Uses the same child builder type as WithSprzedawca, and its metadata entry records
            // that same type.
            return WithObjectField("Nabywca", alias, podmiotQueryBuilder, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The buyer details as corrects.
        /// </summary>
        public KorektaQueryBuilder ExceptNabywca()
        {
             return ExceptField("Nabywca");
        }
        
        /// <summary>
        /// The type name is fixed per class and is set once by the auto-property initializer.
        /// </summary>
        protected override string TypeName { get; } = "Korekta";
        
        /// <summary>
        /// Returns the single static array shared by every instance, so reading the field list
        /// allocates nothing new.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    
        /// <summary>
        /// A parameterless constructor, so an instance can be created without arguments; it passes
        /// null for both base constructor parameters.
        /// </summary>
        public KorektaQueryBuilder() : base(null, null) // Used by FieldsMetadata.
        {
        }

        /// <summary>
        /// Holds seven entries, one per With method and in the same order as the methods above; any
        /// property an entry leaves unset keeps its default.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata
            {
                // Scalar entries set only Name, while the three complex entries (FaKorygowana,
                // Sprzedawca, Nabywca) also set IsComplex and a QueryBuilderType that matches
                // their With method's parameter type.
                Name = "PrzyczynaKorekty",
            },
            new GraphQlFieldMetadata
            {
                Name = "TypKorekty",
            },
            new GraphQlFieldMetadata
            {
                Name = "FaKorygowana",
                IsComplex = true,
                QueryBuilderType = typeof(DaneFaKorygowanejQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "OkresFaKorygowanej",
            },
            new GraphQlFieldMetadata
            {
                Name = "NrFaKorygowany",
            },
            new GraphQlFieldMetadata
            {
                Name = "Sprzedawca",
                IsComplex = true,
                QueryBuilderType = typeof(PodmiotQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "Nabywca",
                IsComplex = true,
                QueryBuilderType = typeof(PodmiotQueryBuilder),
            },
        };
    }
}
