using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    #nullable enable
    /// <summary>
    /// Builder for the "PodmiotUpowazniony" type, an authorised party on the invoice. Adres and
    /// AdresKoresp share AdresQueryBuilder, so each needs its own instance if different subfields
    /// are wanted.
    /// </summary>
    public class PodmiotUpowaznionyQueryBuilder : GraphQlQueryBuilder<PodmiotUpowaznionyQueryBuilder>
    {
        /// <summary>
        /// Party shall always be marked as 'Faktor' (factor).
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder WithRola(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The value described in the summary is server data. This only selects the field.
            return WithScalarField("Rola", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// Party shall always be marked as 'Faktor' (factor).
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder ExceptRola()
        {
             return ExceptField("Rola");
        }

        /// <summary>
        /// The prefix of the tax identification number of a taxpayer.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder WithPrefixPodatnika(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("PrefixPodatnika", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The prefix of the tax identification number of a taxpayer.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder ExceptPrefixPodatnika()
        {
             return ExceptField("PrefixPodatnika");
        }

        /// <summary>
        /// The customs identification number of a taxable person (EORI).
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder WithNrEori(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The schema spells this "NrEORI" with upper-case EORI. The method uses Eori.
            return WithScalarField("NrEORI", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The customs identification number of a taxable person (EORI).
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder ExceptNrEori()
        {
             return ExceptField("NrEORI");
        }

        /// <summary>
        /// Details of the seller's identification.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder WithDaneIdentyfikacyjne(
            TDaneIdentyfikacyjneQueryBuilder? tDaneIdentyfikacyjneQueryBuilder,
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // Identification details are an object field and need a
            // TDaneIdentyfikacyjneQueryBuilder for their subfields.
            return WithObjectField("DaneIdentyfikacyjne", alias, tDaneIdentyfikacyjneQueryBuilder, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// Details of the seller's identification.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder ExceptDaneIdentyfikacyjne()
        {
             return ExceptField("DaneIdentyfikacyjne");
        }

        /// <summary>
        /// Address.
        /// Address when buyer does not have a tax identification number (UE, other).
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder WithAdres(
            AdresQueryBuilder? adresQueryBuilder,
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // Adres and AdresKoresp are separate fields of the same type. Passing the same builder
            // instance to both requests the same subfields for each.
            return WithObjectField("Adres", alias, adresQueryBuilder, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// Address.
        /// Address when buyer does not have a tax identification number (UE, other).
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder ExceptAdres()
        {
             return ExceptField("Adres");
        }

        /// <summary>
        /// The corresponding address details.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder WithAdresKoresp(
            AdresQueryBuilder? adresQueryBuilder,
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithObjectField("AdresKoresp", alias, adresQueryBuilder, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The corresponding address details.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder ExceptAdresKoresp()
        {
             return ExceptField("AdresKoresp");
        }

        /// <summary>
        /// The email of the factor.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder WithEmail(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("Email", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The email of the factor.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder ExceptEmail()
        {
             return ExceptField("Email");
        }

        /// <summary>
        /// The phone number of the factor.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder WithTelefon(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("Telefon", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The phone number of the factor.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder ExceptTelefon()
        {
             return ExceptField("Telefon");
        }

        /// <summary>
        /// The customer number of the invoice issuer.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder WithNrKlienta(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("NrKlienta", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The customer number of the invoice issuer.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder ExceptNrKlienta()
        {
             return ExceptField("NrKlienta");
        }

        /// <summary>
        /// Taxpayer status marking: small taxpayer / VAT exemption for entrepreneurs under special arrangements / else.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder WithStatusPodatnika(
            TStatusPodatnikaQueryBuilder? tStatusPodatnikaQueryBuilder,
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // Taxpayer status is an object field selected through TStatusPodatnikaQueryBuilder, as
            // recorded in the metadata.
            return WithObjectField("StatusPodatnika", alias, tStatusPodatnikaQueryBuilder, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// Taxpayer status marking: small taxpayer / VAT exemption for entrepreneurs under special arrangements / else.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder ExceptStatusPodatnika()
        {
             return ExceptField("StatusPodatnika");
        }
        
        /// <summary>
        /// This must equal the server-side type name "PodmiotUpowazniony".
        /// </summary>
        protected override string TypeName { get; } = "PodmiotUpowazniony";
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    
        /// <summary>
        /// Both base arguments are null, which allows generic construction when walking field
        /// metadata.
        /// </summary>
        public PodmiotUpowaznionyQueryBuilder() : base(null, null) // Used by FieldsMetadata.
        {
        }

        /// <summary>
        /// Lists the fields in schema order. The four complex entries must name the same builder
        /// types as the parameters of the matching With methods.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata
            {
                Name = "Rola",
            },
            new GraphQlFieldMetadata
            {
                Name = "PrefixPodatnika",
            },
            new GraphQlFieldMetadata
            {
                Name = "NrEORI",
            },
            new GraphQlFieldMetadata
            {
                Name = "DaneIdentyfikacyjne",
                IsComplex = true,
                QueryBuilderType = typeof(TDaneIdentyfikacyjneQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "Adres",
                IsComplex = true,
                QueryBuilderType = typeof(AdresQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "AdresKoresp",
                IsComplex = true,
                QueryBuilderType = typeof(AdresQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "Email",
            },
            new GraphQlFieldMetadata
            {
                Name = "Telefon",
            },
            new GraphQlFieldMetadata
            {
                Name = "NrKlienta",
            },
            new GraphQlFieldMetadata
            {
                Name = "StatusPodatnika",
                IsComplex = true,
                QueryBuilderType = typeof(TStatusPodatnikaQueryBuilder),
            },
        };
    }
}
