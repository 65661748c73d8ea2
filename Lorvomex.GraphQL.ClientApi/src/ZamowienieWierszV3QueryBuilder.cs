/*
 * Describes the selectable fields of the ZamowienieWierszV3 type for the generic
 * GraphQlQueryBuilder base. All 28 fields are scalar. Every With method sends one fixed field
 * name, an optional alias and a two-slot directive array to WithScalarField, and every Except
 * method sends the same name to ExceptField. The class holds no per-instance fields: the static
 * metadata array is shared by all instances and returned through AllFields. The literal field
 * names are the only link between the methods, the metadata and the schema, so a literal changed
 * in one place must be changed in the others.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;

public class ZamowienieWierszV3QueryBuilder : GraphQlQueryBuilder<ZamowienieWierszV3QueryBuilder>
{
	/// <summary>
	/// The entries follow the order written here, not alphabetical order. Because the array is
	/// static and read-only, the same 28 entries back every builder instance. Each entry sets only
	/// Name, so none is marked IsComplex or given a QueryBuilderType. That matches every With
	/// method below going through WithScalarField rather than WithObjectField.
	/// </summary>
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
	{
		new GraphQlFieldMetadata { Name = "StawkaPodatku" },
		new GraphQlFieldMetadata { Name = "PodatekVatTaxFree" },
		new GraphQlFieldMetadata { Name = "ZnacznikZamowieniaTowaruLubUslugi" },
		new GraphQlFieldMetadata { Name = "StanPrzed" },
		new GraphQlFieldMetadata { Name = "WartoscVat" },
		new GraphQlFieldMetadata { Name = "ZnacznikTowaruLubUslugi" },
		new GraphQlFieldMetadata { Name = "UnikalnyNumer" },
		new GraphQlFieldMetadata { Name = "DataDostawy" },
		new GraphQlFieldMetadata { Name = "Nazwa" },
		new GraphQlFieldMetadata { Name = "GTIN" },
		new GraphQlFieldMetadata { Name = "PKWIU" },
		new GraphQlFieldMetadata { Name = "CN" },
		new GraphQlFieldMetadata { Name = "PKOB" },
		new GraphQlFieldMetadata { Name = "GTU" },
		new GraphQlFieldMetadata { Name = "DodatkoweInfo" },
		new GraphQlFieldMetadata { Name = "JM" },
		new GraphQlFieldMetadata { Name = "Ilosc" },
		new GraphQlFieldMetadata { Name = "CenaNetto" },
		new GraphQlFieldMetadata { Name = "CenaBrutto" },
		new GraphQlFieldMetadata { Name = "KwotaOpustu" },
		new GraphQlFieldMetadata { Name = "WartoscNetto" },
		new GraphQlFieldMetadata { Name = "WartoscBrutto" },
		new GraphQlFieldMetadata { Name = "ProceduraVat" },
		new GraphQlFieldMetadata { Name = "KwotaAkcyzy" },
		new GraphQlFieldMetadata { Name = "KursWaluty" },
		new GraphQlFieldMetadata { Name = "Procedura" },
		new GraphQlFieldMetadata { Name = "StawkaOSS" },
		new GraphQlFieldMetadata { Name = "LP" },
	};

	/// <summary>
	/// The type name is a fixed literal, so renaming the C# class leaves it unchanged.
	/// </summary>
	protected override string TypeName => "ZamowienieWierszV3";

	/// <summary>
	/// Returns the shared static array through a read-only interface, so each call yields the same
	/// instance rather than a copy.
	/// </summary>
	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	/// <summary>
	/// Passes null for both base constructor arguments; there is no other set-up, so a new builder
	/// starts with only what the base sets up.
	/// </summary>
	public ZamowienieWierszV3QueryBuilder() : base(null, null)
	{
	}

	/// <summary>
	/// Worked example: WithStawkaPodatku() sends "StawkaPodatku", a null alias and the array {null,
	/// null}; WithStawkaPodatku(alias: "stawka") differs only in the alias.
	/// </summary>
	public ZamowienieWierszV3QueryBuilder WithStawkaPodatku(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("StawkaPodatku", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptStawkaPodatku()
	{
		return this.ExceptField("StawkaPodatku");
	}

	/// <summary>
	/// The skip slot always comes first and include second, so passing only include gives {null,
	/// include}.
	/// </summary>
	public ZamowienieWierszV3QueryBuilder WithPodatekVatTaxFree(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("PodatekVatTaxFree", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptPodatekVatTaxFree()
	{
		return this.ExceptField("PodatekVatTaxFree");
	}

	/// <summary>
	/// This literal and "ZnacznikTowaruLubUslugi" further down are distinct names, so within this
	/// class selecting or excluding one has no bearing on the other.
	/// </summary>
	public ZamowienieWierszV3QueryBuilder WithZnacznikZamowieniaTowaruLubUslugi(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("ZnacznikZamowieniaTowaruLubUslugi", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptZnacznikZamowieniaTowaruLubUslugi()
	{
		return this.ExceptField("ZnacznikZamowieniaTowaruLubUslugi");
	}

	public ZamowienieWierszV3QueryBuilder WithStanPrzed(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("StanPrzed", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptStanPrzed()
	{
		return this.ExceptField("StanPrzed");
	}

	/// <summary>
	/// Each call builds a new two-element directive array; directive arrays are never reused
	/// between calls.
	/// </summary>
	public ZamowienieWierszV3QueryBuilder WithWartoscVat(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("WartoscVat", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptWartoscVat()
	{
		return this.ExceptField("WartoscVat");
	}

	public ZamowienieWierszV3QueryBuilder WithZnacznikTowaruLubUslugi(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("ZnacznikTowaruLubUslugi", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptZnacznikTowaruLubUslugi()
	{
		return this.ExceptField("ZnacznikTowaruLubUslugi");
	}

	public ZamowienieWierszV3QueryBuilder WithUnikalnyNumer(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("UnikalnyNumer", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptUnikalnyNumer()
	{
		return this.ExceptField("UnikalnyNumer");
	}

	public ZamowienieWierszV3QueryBuilder WithDataDostawy(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("DataDostawy", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptDataDostawy()
	{
		return this.ExceptField("DataDostawy");
	}

	public ZamowienieWierszV3QueryBuilder WithNazwa(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("Nazwa", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptNazwa()
	{
		return this.ExceptField("Nazwa");
	}

	/// <summary>
	/// The method name uses Gtin while the literal stays "GTIN"; only the literal reaches the
	/// query, so renaming the method leaves the output unchanged, but editing the literal changes
	/// which field is requested.
	/// </summary>
	public ZamowienieWierszV3QueryBuilder WithGtin(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("GTIN", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptGtin()
	{
		return this.ExceptField("GTIN");
	}

	public ZamowienieWierszV3QueryBuilder WithPkwiu(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("PKWIU", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptPkwiu()
	{
		return this.ExceptField("PKWIU");
	}

	/// <summary>
	/// PKWIU, CN, PKOB and GTU follow the same rule: WithCn() sends "CN" even though the method
	/// name reads Cn.
	/// </summary>
	public ZamowienieWierszV3QueryBuilder WithCn(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("CN", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptCn()
	{
		return this.ExceptField("CN");
	}

	public ZamowienieWierszV3QueryBuilder WithPkob(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("PKOB", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptPkob()
	{
		return this.ExceptField("PKOB");
	}

	public ZamowienieWierszV3QueryBuilder WithGtu(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("GTU", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptGtu()
	{
		return this.ExceptField("GTU");
	}

	public ZamowienieWierszV3QueryBuilder WithDodatkoweInfo(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("DodatkoweInfo", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptDodatkoweInfo()
	{
		return this.ExceptField("DodatkoweInfo");
	}

	/// <summary>
	/// Example: WithJm("unit") sends "JM" with the alias "unit" and the directive array {null,
	/// null}.
	/// </summary>
	public ZamowienieWierszV3QueryBuilder WithJm(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("JM", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptJm()
	{
		return this.ExceptField("JM");
	}

	public ZamowienieWierszV3QueryBuilder WithIlosc(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("Ilosc", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptIlosc()
	{
		return this.ExceptField("Ilosc");
	}

	/// <summary>
	/// The netto and brutto price fields are separate selections here; requesting CenaNetto does
	/// not add CenaBrutto, and the reverse holds too.
	/// </summary>
	public ZamowienieWierszV3QueryBuilder WithCenaNetto(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("CenaNetto", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptCenaNetto()
	{
		return this.ExceptField("CenaNetto");
	}

	public ZamowienieWierszV3QueryBuilder WithCenaBrutto(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("CenaBrutto", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptCenaBrutto()
	{
		return this.ExceptField("CenaBrutto");
	}

	public ZamowienieWierszV3QueryBuilder WithKwotaOpustu(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("KwotaOpustu", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptKwotaOpustu()
	{
		return this.ExceptField("KwotaOpustu");
	}

	public ZamowienieWierszV3QueryBuilder WithWartoscNetto(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("WartoscNetto", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptWartoscNetto()
	{
		return this.ExceptField("WartoscNetto");
	}

	public ZamowienieWierszV3QueryBuilder WithWartoscBrutto(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("WartoscBrutto", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptWartoscBrutto()
	{
		return this.ExceptField("WartoscBrutto");
	}

	/// <summary>
	/// "ProceduraVat" and "Procedura" further down are separate literals, so each With or Except
	/// pair affects only its own field name.
	/// </summary>
	public ZamowienieWierszV3QueryBuilder WithProceduraVat(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("ProceduraVat", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptProceduraVat()
	{
		return this.ExceptField("ProceduraVat");
	}

	public ZamowienieWierszV3QueryBuilder WithKwotaAkcyzy(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("KwotaAkcyzy", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptKwotaAkcyzy()
	{
		return this.ExceptField("KwotaAkcyzy");
	}

	/// <summary>
	/// The return value comes straight from the base call; this method sets nothing itself, so any
	/// effect of call order depends on the base methods.
	/// </summary>
	public ZamowienieWierszV3QueryBuilder WithKursWaluty(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("KursWaluty", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptKursWaluty()
	{
		return this.ExceptField("KursWaluty");
	}

	public ZamowienieWierszV3QueryBuilder WithProcedura(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("Procedura", alias, new GraphQlDirective[] { skip, include }, null);
	}

	/// <summary>
	/// Sends only "Procedura"; "ProceduraVat" is not touched by this call.
	/// </summary>
	public ZamowienieWierszV3QueryBuilder ExceptProcedura()
	{
		return this.ExceptField("Procedura");
	}

	/// <summary>
	/// The method name ends in Oss while the literal and the metadata entry use "StawkaOSS".
	/// </summary>
	public ZamowienieWierszV3QueryBuilder WithStawkaOss(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("StawkaOSS", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ZamowienieWierszV3QueryBuilder ExceptStawkaOss()
	{
		return this.ExceptField("StawkaOSS");
	}

	/// <summary>
	/// LP is the last metadata entry and the last method pair. A new field needs a metadata entry
	/// plus its own With and Except methods, with the same literal in all three places.
	/// </summary>
	public ZamowienieWierszV3QueryBuilder WithLp(string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
	{
		return this.WithScalarField("LP", alias, new GraphQlDirective[] { skip, include }, null);
	}

	/// <summary>
	/// Like every Except method, this takes no alias or directives and sends only the literal "LP".
	/// </summary>
	public ZamowienieWierszV3QueryBuilder ExceptLp()
	{
		return this.ExceptField("LP");
	}
}
