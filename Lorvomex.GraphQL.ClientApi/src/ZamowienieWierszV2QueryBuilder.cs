/*
 * Builds GraphQL field selections for the "ZamowienieWierszV2" type, whose static table lists 28
 * fields. AllFields exposes that table to the generic GraphQlQueryBuilder base. Each of the 28
 * With/Except pairs forwards one table name, as a string literal, to the base's WithScalarField or
 * ExceptField. Every With method goes through WithScalarField, and every method returns the
 * builder typed as ZamowienieWierszV2QueryBuilder, so a selection is built by chaining calls such
 * as builder.WithLp().WithNazwa().WithIlosc().
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class ZamowienieWierszV2QueryBuilder : GraphQlQueryBuilder<ZamowienieWierszV2QueryBuilder> 
	{
		protected override string TypeName => "ZamowienieWierszV2";

		/// <summary>
		/// Static, so one table serves all instances, and only Name is set on each entry. The names
		/// mix styles, such as "CenaNetto", "GTIN" and "StawkaOSS". The literals in the methods
		/// below copy them exactly, because GraphQL field names are case-sensitive.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata
			{
				Name = "PodatekVatTaxFree"
			},
			new GraphQlFieldMetadata
			{
				Name = "ZnacznikZamowieniaTowaruLubUslugi"
			},
			new GraphQlFieldMetadata
			{
				Name = "StanPrzed"
			},
			new GraphQlFieldMetadata
			{
				Name = "WartoscVat"
			},
			new GraphQlFieldMetadata
			{
				Name = "ZnacznikTowaruLubUslugi"
			},
			new GraphQlFieldMetadata
			{
				Name = "UnikalnyNumer"
			},
			new GraphQlFieldMetadata
			{
				Name = "DataDostawy"
			},
			new GraphQlFieldMetadata
			{
				Name = "Nazwa"
			},
			new GraphQlFieldMetadata
			{
				Name = "GTIN"
			},
			new GraphQlFieldMetadata
			{
				Name = "PKWIU"
			},
			new GraphQlFieldMetadata
			{
				Name = "CN"
			},
			new GraphQlFieldMetadata
			{
				Name = "PKOB"
			},
			new GraphQlFieldMetadata
			{
				Name = "GTU"
			},
			new GraphQlFieldMetadata
			{
				Name = "DodatkoweInfo"
			},
			new GraphQlFieldMetadata
			{
				Name = "JM"
			},
			new GraphQlFieldMetadata
			{
				Name = "Ilosc"
			},
			new GraphQlFieldMetadata
			{
				Name = "CenaNetto"
			},
			new GraphQlFieldMetadata
			{
				Name = "CenaBrutto"
			},
			new GraphQlFieldMetadata
			{
				Name = "KwotaOpustu"
			},
			new GraphQlFieldMetadata
			{
				Name = "WartoscNetto"
			},
			new GraphQlFieldMetadata
			{
				Name = "WartoscBrutto"
			},
			new GraphQlFieldMetadata
			{
				Name = "StawkaPodatku"
			},
			new GraphQlFieldMetadata
			{
				Name = "ProceduraVat"
			},
			new GraphQlFieldMetadata
			{
				Name = "KwotaAkcyzy"
			},
			new GraphQlFieldMetadata
			{
				Name = "KursWaluty"
			},
			new GraphQlFieldMetadata
			{
				Name = "Procedura"
			},
			new GraphQlFieldMetadata
			{
				Name = "StawkaOSS"
			},
			new GraphQlFieldMetadata
			{
				Name = "LP"
			}
		};
		/// <summary>
		/// Returns the shared array itself as IReadOnlyList; its Count is 28, one per With/Except
		/// pair.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Here the method suffix equals the literal. For all-capital names such as "GTIN", and for
		/// "StawkaOSS", it does not, so search by the literal rather than the method name.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithPodatekVatTaxFree(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("PodatekVatTaxFree", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptPodatekVatTaxFree()
		{
			return ExceptField("PodatekVatTaxFree");
		}

		/// <summary>
		/// This is the longest literal in the table. Passing an alias, for example "z", makes
		/// GraphQL return the value under key "z" rather than the full field name.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithZnacznikZamowieniaTowaruLubUslugi(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ZnacznikZamowieniaTowaruLubUslugi", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptZnacznikZamowieniaTowaruLubUslugi()
		{
			return ExceptField("ZnacznikZamowieniaTowaruLubUslugi");
		}

		public ZamowienieWierszV2QueryBuilder WithStanPrzed(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("StanPrzed", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptStanPrzed()
		{
			return ExceptField("StanPrzed");
		}

		/// <summary>
		/// WartoscVat is its own table entry. Nothing in this class derives it from WartoscNetto or
		/// WartoscBrutto; the builder only names fields.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithWartoscVat(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("WartoscVat", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptWartoscVat()
		{
			return ExceptField("WartoscVat");
		}

		/// <summary>
		/// "ZnacznikTowaruLubUslugi" is a different field from "ZnacznikZamowieniaTowaruLubUslugi"
		/// above. Each has its own table entry and its own With/Except pair.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithZnacznikTowaruLubUslugi(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ZnacznikTowaruLubUslugi", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptZnacznikTowaruLubUslugi()
		{
			return ExceptField("ZnacznikTowaruLubUslugi");
		}

		public ZamowienieWierszV2QueryBuilder WithUnikalnyNumer(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("UnikalnyNumer", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptUnikalnyNumer()
		{
			return ExceptField("UnikalnyNumer");
		}

		/// <summary>
		/// WithDataDostawy("d") leaves the field literal "DataDostawy" unchanged and only sets the
		/// key under which GraphQL returns the value.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithDataDostawy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("DataDostawy", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptDataDostawy()
		{
			return ExceptField("DataDostawy");
		}

		public ZamowienieWierszV2QueryBuilder WithNazwa(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Nazwa", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptNazwa()
		{
			return ExceptField("Nazwa");
		}

		/// <summary>
		/// The wire name "GTIN" is all capitals while the method is WithGtin; the literal is what
		/// the base receives.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithGtin(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("GTIN", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptGtin()
		{
			return ExceptField("GTIN");
		}

		/// <summary>
		/// The same pattern holds for "PKWIU" and for the "CN", "PKOB" and "GTU" fields after it.
		/// The methods use Pkwiu, Cn, Pkob and Gtu, while the literals keep the table's capitals.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithPkwiu(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("PKWIU", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptPkwiu()
		{
			return ExceptField("PKWIU");
		}

		public ZamowienieWierszV2QueryBuilder WithCn(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CN", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptCn()
		{
			return ExceptField("CN");
		}

		public ZamowienieWierszV2QueryBuilder WithPkob(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("PKOB", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptPkob()
		{
			return ExceptField("PKOB");
		}

		public ZamowienieWierszV2QueryBuilder WithGtu(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("GTU", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptGtu()
		{
			return ExceptField("GTU");
		}

		public ZamowienieWierszV2QueryBuilder WithDodatkoweInfo(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("DodatkoweInfo", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptDodatkoweInfo()
		{
			return ExceptField("DodatkoweInfo");
		}

		/// <summary>
		/// The same rule applies here: the method suffix is Jm and the literal is "JM".
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithJm(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("JM", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptJm()
		{
			return ExceptField("JM");
		}

		/// <summary>
		/// Directives example: passing only skip: s yields the array { s, null }. GraphQL leaves
		/// Ilosc out of the response when that skip condition holds.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithIlosc(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Ilosc", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptIlosc()
		{
			return ExceptField("Ilosc");
		}

		/// <summary>
		/// CenaNetto and CenaBrutto are separate fields, so requesting both takes two calls, each
		/// adding its own literal.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithCenaNetto(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CenaNetto", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptCenaNetto()
		{
			return ExceptField("CenaNetto");
		}

		public ZamowienieWierszV2QueryBuilder WithCenaBrutto(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CenaBrutto", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptCenaBrutto()
		{
			return ExceptField("CenaBrutto");
		}

		/// <summary>
		/// A bare WithKwotaOpustu() passes a null alias and the array { null, null }.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithKwotaOpustu(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("KwotaOpustu", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Except methods take no alias or directives; only the literal is passed, and it names the
		/// field the same way WithKwotaOpustu does.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder ExceptKwotaOpustu()
		{
			return ExceptField("KwotaOpustu");
		}

		public ZamowienieWierszV2QueryBuilder WithWartoscNetto(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("WartoscNetto", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptWartoscNetto()
		{
			return ExceptField("WartoscNetto");
		}

		public ZamowienieWierszV2QueryBuilder WithWartoscBrutto(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("WartoscBrutto", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptWartoscBrutto()
		{
			return ExceptField("WartoscBrutto");
		}

		public ZamowienieWierszV2QueryBuilder WithStawkaPodatku(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("StawkaPodatku", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptStawkaPodatku()
		{
			return ExceptField("StawkaPodatku");
		}

		public ZamowienieWierszV2QueryBuilder WithProceduraVat(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ProceduraVat", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptProceduraVat()
		{
			return ExceptField("ProceduraVat");
		}

		public ZamowienieWierszV2QueryBuilder WithKwotaAkcyzy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("KwotaAkcyzy", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptKwotaAkcyzy()
		{
			return ExceptField("KwotaAkcyzy");
		}

		/// <summary>
		/// Every With method builds a fresh two-element directive array on each call, so repeated
		/// calls never share one array.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithKursWaluty(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("KursWaluty", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptKursWaluty()
		{
			return ExceptField("KursWaluty");
		}

		/// <summary>
		/// Procedura and ProceduraVat are distinct table entries; this pair passes only
		/// "Procedura", never the longer name.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithProcedura(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Procedura", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptProcedura()
		{
			return ExceptField("Procedura");
		}

		/// <summary>
		/// "StawkaOSS" ends in capitals while the method uses StawkaOss. The table entry and both
		/// literals must stay spelled "StawkaOSS".
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithStawkaOss(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("StawkaOSS", alias, new GraphQlDirective[] { skip, include });
		}

		public ZamowienieWierszV2QueryBuilder ExceptStawkaOss()
		{
			return ExceptField("StawkaOSS");
		}

		/// <summary>
		/// "LP" is the last table entry. Like the other all-capital fields, its pair forwards the
		/// upper-case literal while the method names use Lp.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder WithLp(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("LP", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// This is the final Except method. Each of the 28 fields has exactly one Except method,
		/// and it forwards the same literal as its With method.
		/// </summary>
		public ZamowienieWierszV2QueryBuilder ExceptLp()
		{
			return ExceptField("LP");
		}
	}
}
