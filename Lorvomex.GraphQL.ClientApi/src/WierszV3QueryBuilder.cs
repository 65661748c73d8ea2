/*
 * Selects scalar fields of the WierszV3 object for a GraphQL query on top of
 * GraphQlQueryBuilder<WierszV3QueryBuilder>. The static table lists twenty-six fields and marks
 * none of them complex. Every With method calls WithScalarField with a fixed name, an optional
 * alias and a two-slot array holding the skip and include directives. Every Except method calls
 * ExceptField with the same name. Several method names use mixed case while the literal they pass
 * keeps the table's capitals; for example, WithGtin sends GTIN and WithStawkaOss sends StawkaOSS.
 * The string literal, not the method name, therefore decides the field.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class WierszV3QueryBuilder : GraphQlQueryBuilder<WierszV3QueryBuilder>
	{
		/// <summary>
		/// Fixed schema type name for this builder, reported to the base through the override.
		/// </summary>
		protected override string TypeName => "WierszV3";
		
		/// <summary>
		/// Returns the shared static array as a read-only list, so all instances report the same
		/// twenty-six entries.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Entries are in declaration order, from StawkaPodatku first to LP last, and none sets
		/// IsComplex or QueryBuilderType. StawkaPodatku and WartoscNetto also appear in
		/// PodsumowanieVatV3QueryBuilder, but each class keeps its own separate table.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = "StawkaPodatku", },
			new GraphQlFieldMetadata { Name = "StanPrzed", },
			new GraphQlFieldMetadata { Name = "WartoscVat", },
			new GraphQlFieldMetadata { Name = "ZnacznikTowaruLubUslugi", },
			new GraphQlFieldMetadata { Name = "UnikalnyNumer", },
			new GraphQlFieldMetadata { Name = "DataDostawy", },
			new GraphQlFieldMetadata { Name = "Nazwa", },
			new GraphQlFieldMetadata { Name = "GTIN", },
			new GraphQlFieldMetadata { Name = "PKWIU", },
			new GraphQlFieldMetadata { Name = "CN", },
			new GraphQlFieldMetadata { Name = "PKOB", },
			new GraphQlFieldMetadata { Name = "GTU", },
			new GraphQlFieldMetadata { Name = "DodatkoweInfo", },
			new GraphQlFieldMetadata { Name = "JM", },
			new GraphQlFieldMetadata { Name = "Ilosc", },
			new GraphQlFieldMetadata { Name = "CenaNetto", },
			new GraphQlFieldMetadata { Name = "CenaBrutto", },
			new GraphQlFieldMetadata { Name = "KwotaOpustu", },
			new GraphQlFieldMetadata { Name = "WartoscNetto", },
			new GraphQlFieldMetadata { Name = "WartoscBrutto", },
			new GraphQlFieldMetadata { Name = "ProceduraVat", },
			new GraphQlFieldMetadata { Name = "KwotaAkcyzy", },
			new GraphQlFieldMetadata { Name = "KursWaluty", },
			new GraphQlFieldMetadata { Name = "Procedura", },
			new GraphQlFieldMetadata { Name = "StawkaOSS", },
			new GraphQlFieldMetadata { Name = "LP", },
		};

		/// <summary>
		/// Alias, skip and include are all optional. The array always has two slots in that order,
		/// with null for any directive not given.
		/// </summary>
		public WierszV3QueryBuilder WithStawkaPodatku(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("StawkaPodatku", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes StawkaPodatku by name through ExceptField. Each Except method here takes no
		/// arguments because exclusion needs only the name.
		/// </summary>
		public WierszV3QueryBuilder ExceptStawkaPodatku()
		{
			return ExceptField("StawkaPodatku");
		}

		public WierszV3QueryBuilder WithStanPrzed(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("StanPrzed", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptStanPrzed()
		{
			return ExceptField("StanPrzed");
		}

		public WierszV3QueryBuilder WithWartoscVat(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("WartoscVat", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptWartoscVat()
		{
			return ExceptField("WartoscVat");
		}

		public WierszV3QueryBuilder WithZnacznikTowaruLubUslugi(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("ZnacznikTowaruLubUslugi", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptZnacznikTowaruLubUslugi()
		{
			return ExceptField("ZnacznikTowaruLubUslugi");
		}

		public WierszV3QueryBuilder WithUnikalnyNumer(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("UnikalnyNumer", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptUnikalnyNumer()
		{
			return ExceptField("UnikalnyNumer");
		}

		public WierszV3QueryBuilder WithDataDostawy(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("DataDostawy", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptDataDostawy()
		{
			return ExceptField("DataDostawy");
		}

		public WierszV3QueryBuilder WithNazwa(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("Nazwa", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptNazwa()
		{
			return ExceptField("Nazwa");
		}

		/// <summary>
		/// The method is named WithGtin, but the field sent is the capitalised GTIN from the table.
		/// ExceptGtin below passes the same literal, so it removes what this method adds.
		/// </summary>
		public WierszV3QueryBuilder WithGtin(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("GTIN", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptGtin()
		{
			return ExceptField("GTIN");
		}

		/// <summary>
		/// This is the same casing split as GTIN: WithPkwiu, WithCn, WithPkob and WithGtu pass
		/// PKWIU, CN, PKOB and GTU, matching the table entries.
		/// </summary>
		public WierszV3QueryBuilder WithPkwiu(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("PKWIU", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptPkwiu()
		{
			return ExceptField("PKWIU");
		}

		public WierszV3QueryBuilder WithCn(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("CN", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptCn()
		{
			return ExceptField("CN");
		}

		public WierszV3QueryBuilder WithPkob(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("PKOB", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptPkob()
		{
			return ExceptField("PKOB");
		}

		public WierszV3QueryBuilder WithGtu(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("GTU", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptGtu()
		{
			return ExceptField("GTU");
		}

		public WierszV3QueryBuilder WithDodatkoweInfo(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("DodatkoweInfo", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptDodatkoweInfo()
		{
			return ExceptField("DodatkoweInfo");
		}

		/// <summary>
		/// WithJm passes JM, matching the table rather than the method name.
		/// </summary>
		public WierszV3QueryBuilder WithJm(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("JM", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptJm()
		{
			return ExceptField("JM");
		}

		public WierszV3QueryBuilder WithIlosc(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("Ilosc", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptIlosc()
		{
			return ExceptField("Ilosc");
		}

		public WierszV3QueryBuilder WithCenaNetto(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("CenaNetto", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptCenaNetto()
		{
			return ExceptField("CenaNetto");
		}

		public WierszV3QueryBuilder WithCenaBrutto(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("CenaBrutto", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptCenaBrutto()
		{
			return ExceptField("CenaBrutto");
		}

		public WierszV3QueryBuilder WithKwotaOpustu(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("KwotaOpustu", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptKwotaOpustu()
		{
			return ExceptField("KwotaOpustu");
		}

		/// <summary>
		/// This WartoscNetto belongs to WierszV3. The field of the same name in PodsumowanieVatV3
		/// is selected by that class's own builder.
		/// </summary>
		public WierszV3QueryBuilder WithWartoscNetto(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("WartoscNetto", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptWartoscNetto()
		{
			return ExceptField("WartoscNetto");
		}

		public WierszV3QueryBuilder WithWartoscBrutto(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("WartoscBrutto", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptWartoscBrutto()
		{
			return ExceptField("WartoscBrutto");
		}

		public WierszV3QueryBuilder WithProceduraVat(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("ProceduraVat", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptProceduraVat()
		{
			return ExceptField("ProceduraVat");
		}

		public WierszV3QueryBuilder WithKwotaAkcyzy(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("KwotaAkcyzy", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptKwotaAkcyzy()
		{
			return ExceptField("KwotaAkcyzy");
		}

		public WierszV3QueryBuilder WithKursWaluty(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("KursWaluty", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptKursWaluty()
		{
			return ExceptField("KursWaluty");
		}

		/// <summary>
		/// Procedura is a different literal from ProceduraVat above, and each has its own pair of
		/// methods.
		/// </summary>
		public WierszV3QueryBuilder WithProcedura(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("Procedura", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptProcedura()
		{
			return ExceptField("Procedura");
		}

		/// <summary>
		/// The literal is StawkaOSS with capital OSS, which differs from the casing of the method
		/// name WithStawkaOss.
		/// </summary>
		public WierszV3QueryBuilder WithStawkaOss(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("StawkaOSS", alias, new GraphQlDirective[] { skip, include });
		}

		public WierszV3QueryBuilder ExceptStawkaOss()
		{
			return ExceptField("StawkaOSS");
		}

		/// <summary>
		/// LP is the last entry in the table, and WithLp passes the capitalised literal.
		/// </summary>
		public WierszV3QueryBuilder WithLp(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("LP", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// ExceptLp removes the same LP literal that WithLp adds.
		/// </summary>
		public WierszV3QueryBuilder ExceptLp()
		{
			return ExceptField("LP");
		}
	}
}
