/*
 * Converts between eArchive DTOs and GraphQL client API types for the third invoice schema
 * version. Upload outcomes, whether per-file successes and errors or request-level GraphQL errors,
 * become flat response records tied back to local documents by file name or by list order. A
 * FakturaV3 invoice becomes a FakturaV3Input by sending each section to an overload of Map, MapV3
 * or MapV3ToV2 chosen by argument type. These nested mappers return null for null input and drop
 * null list entries, so absent sections stay null. A tax rate that does not parse raises
 * MapperException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.GraphQL.ClientApi;
using AdresV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.AdresV3;
using FakturaV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.FakturaV3;
using InvoiceSendResponseType = Lorvomex.PL.Common.eArchive.DTO.InvoiceSendResponseTypeBaseDTO;
using KodKraju = Lorvomex.GraphQL.ClientApi.KodKraju;
using PodmiotToV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.PodmiotToV3;
using PodmiotV3Base = Lorvomex.PL.Common.eArchive.DTO.FA3.PodmiotV3Base;
using PodsumowanieVatV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.PodsumowanieVatV3;
using PodmiotV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.PodmiotV3;
using LorvomexMapperException = Lorvomex.PL.Common.eArchive.DrasaBex.Exceptions.MapperException;
using TrzeciPodmiotV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.TrzeciPodmiotV3;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
	public static partial class ModelMapper
	{
		/// <summary>
		/// Mapuje wynik wysyłki z graphql na obiekt uniwersalny.
		/// </summary>
		public static List<InvoiceSendResponseType> Map(UploadInvoicesBatchV3Response source, List<(int documentId, string invoiceNumber, string fileName)> idWithNumbersList)
		{
			// A null batch result yields null rather than an empty list, so callers must check for
			// null.
			if (source == null) return null;
			var response = new List<InvoiceSendResponseType>();

			// Items are matched to local documents by file name. With no match, FirstOrDefault on
			// the value tuple returns the default tuple, giving a null InvoiceNumber and a
			// DocumentId of 0. When file names repeat, the first entry wins.
			foreach (var sItem in source.SuccessItems)
			{
				response.Add(new InvoiceSendResponseType()
				{
					InvoiceKsefId = Convert.ToString(sItem.InvoiceId) ?? "",
					InvoiceNumber = idWithNumbersList.FirstOrDefault(x => x.fileName == sItem.FileName).invoiceNumber,
					DocumentId = idWithNumbersList.FirstOrDefault(x => x.fileName == sItem.FileName).documentId,
					Success = true
				});
			}

			// An error item that carries DuplicateInvoiceId counts as a success, and that
			// duplicate's id becomes its KSeF id. Without one, the ?? "" fallback leaves the id
			// empty and Success false.
			foreach (var sItem in source.ErrorItems)
			{
				var errorReturned = new InvoiceSendResponseType()
				{
					InvoiceKsefId = Convert.ToString(sItem.DuplicateInvoiceId) ?? "",
					InvoiceNumber = idWithNumbersList.FirstOrDefault(x => x.fileName == sItem.FileName).invoiceNumber,
					DocumentId = idWithNumbersList.FirstOrDefault(x => x.fileName == sItem.FileName).documentId,
					Success = sItem.DuplicateInvoiceId != null
				};

				// Message starts null, so no separator goes before the first error. For example,
				// errors "A" and "B" produce "A ; B". With no errors, Message stays null.
				foreach (var sError in sItem.Errors)
				{
					if (!string.IsNullOrEmpty(errorReturned.Message))
						errorReturned.Message += " ; ";

					errorReturned.Message += sError;
				}

				response.Add(errorReturned);
			}

			return response;
		}

		/// <summary>
		/// Builds one failed record per document per GraphQL error, so 2 documents and 3 errors
		/// give 6 records. A null argument returns null, and an empty error list returns an empty
		/// list.
		/// </summary>
		public static List<InvoiceSendResponseType> Map(List<(int documentId, string invoiceNumber, string fileName)> documentNumbers, ICollection<GraphqlErrorObject> errors)
		{
			if (documentNumbers == null || errors == null) return null;
			var response = new List<InvoiceSendResponseType>();

			foreach (var sNumber in documentNumbers)
			{
				foreach (var sError in errors)
				{
					string errorMessageToResponse = sError.Message;

					// The comparison ignores case. A "validation" message is replaced by the
					// values in Extensions.Data, joined by newlines, with CRLF, square brackets
					// and double quotes removed, so a value rendered as ["x"] becomes x. When Data
					// is null, the message stays "validation".
					if (errorMessageToResponse?.ToLower() == "validation")
					{
						if (sError?.Extensions?.Data != null)
						{
							errorMessageToResponse = string.Join(Environment.NewLine,
													  (sError.Extensions.Data
													   	?.Select(x => x.Value?.ToString().Replace("\r\n", "")?.Replace("[", "").Replace("]", "")?.Replace("\"", ""))) ?? Enumerable.Empty<string>());
						}
					}

					response.Add(new InvoiceSendResponseType()
					{
						InvoiceKsefId = "",
						InvoiceNumber = sNumber.invoiceNumber,
						DocumentId = sNumber.documentId,
						Message = errorMessageToResponse,
						Success = false
					});
				}
			}

			return response;
		}


		/// <summary>
		/// Each invoice section is mapped on its own. A null section on the source gives a null
		/// section on the input.
		/// </summary>
		public static FakturaV3Input Map(FakturaV3 source)
		{
			if (source == null) return null;

			return new FakturaV3Input()
			{
				Sprzedawca = Map(source.Sprzedawca),
				Nabywca = Map(source.Nabywca),
				TrzeciPodmiot = Map(source.TrzeciPodmiot),
				Naglowek = Map(source.Naglowek),
				Adnotacje = MapV3ToV2(source.Adnotacje),
				Korekta = MapV3ToV2(source.Korekta),
				PodsumowanieVat = Map(source.PodsumowanieVat),
				Wiersze = Map(source.Wiersze),
				Rozliczenie = MapV3ToV2(source.Rozliczenie),
				Platnosc = Map(source.Platnosc),
				WarunkiTransakcji = MapV3(source.WarunkiTransakcji),
				Zamowienie = Map(source.Zamowienie),
				Stopka = MapV3ToV2(source.Stopka),
			};
		}

		/// <summary>
		/// Entries that map to null are left out, so the output can be shorter than the source.
		/// </summary>
		private static List<PodsumowanieVatV3Input> Map(ICollection<PodsumowanieVatV3> source)
		{
			if (source == null) return null;

			var response = new List<PodsumowanieVatV3Input>();

			foreach (var sVat in source)
			{
				var newVat = Map(sVat);

				if (newVat != null)
					response.Add(newVat);
			}

			return response;
		}

		private static PodsumowanieVatV3Input Map(PodsumowanieVatV3 source)
		{
			if (source == null) return null;

			var response = new PodsumowanieVatV3Input()
			{
				KwotaVat = source.KwotaVat,
				KwotaVatKurs = source.KwotaVatKurs
            };

			// Parsing ignores case. A null or empty rate leaves StawkaPodatku null, while
			// unrecognised text stops the whole mapping with a MapperException.
			if (!string.IsNullOrEmpty(source.StawkaPodatku))
			{
				if (Enum.TryParse<StawkaPodatkuV3>(source.StawkaPodatku, true, out var newenum))
				{
					response.StawkaPodatku = (StawkaPodatkuV3?)newenum;
				}
				else
				{
					throw new LorvomexMapperException($"Nie można przekształcić '{source.StawkaPodatku}' na jeden z elementów słownika StawkaPodatku, ponieważ taka wartość nie istnieje.");
				}
			}
			else
			{
				response.StawkaPodatku = null;
			}

			response.WartoscNetto = source.WartoscNetto;

			return response;
		}

		/// <summary>
		/// Optional strings are copied only when non-empty, so an empty source string leaves the
		/// input property at its default. Null JST and GV flags become false.
		/// </summary>
		private static PodmiotV3Input Map(PodmiotV3 source)
		{
			if (source == null) return null;

			var response = new PodmiotV3Input()
			{
				PrefixPodatnika = MapStringToEnum<PrefixPodatnika>(source.PrefixPodatnika)
			};

			if (!string.IsNullOrEmpty(source.NrEORI))
				response.NrEori = source.NrEORI;

			response.Jst = source.JST ?? false;
			response.Gv = source.GV ?? false;
			response.DaneIdentyfikacyjne = MapV3ToV2(source.DaneIdentyfikacyjne);
			response.Adres = MapV3ToV2(source.Adres);
			response.AdresKoresp = MapV3ToV2(source.AdresKoresp);

			if (!string.IsNullOrEmpty(source.NrKlienta))
				response.NrKlienta = source.NrKlienta;

			response.StatusPodatnika = MapV3ToV2(source.StatusPodatnika);

			if (!string.IsNullOrEmpty(source.IdNabywcy))
				response.IdNabywcy = source.IdNabywcy;

			response.DaneKontaktowe = MapV3ToV2(source.DaneKontaktowe);

			return response;
		}

		/// <summary>
		/// Follows the same steps as the PodmiotV3Input mapping but targets PodmiotV2Input, which
		/// has no Jst or Gv flags.
		/// </summary>
		private static PodmiotV2Input MapFromV3ToV2(PodmiotV3 source)
		{
			if (source == null) return null;

			var response = new PodmiotV2Input()
			{
				PrefixPodatnika = MapStringToEnum<PrefixPodatnika>(source.PrefixPodatnika)
			};

			if (!string.IsNullOrEmpty(source.NrEORI))
				response.NrEori = source.NrEORI;

			response.DaneIdentyfikacyjne = MapV3ToV2(source.DaneIdentyfikacyjne);
			response.Adres = MapV3ToV2(source.Adres);
			response.AdresKoresp = MapV3ToV2(source.AdresKoresp);

			if (!string.IsNullOrEmpty(source.NrKlienta))
				response.NrKlienta = source.NrKlienta;

			response.StatusPodatnika = MapV3ToV2(source.StatusPodatnika);

			if (!string.IsNullOrEmpty(source.IdNabywcy))
				response.IdNabywcy = source.IdNabywcy;

			response.DaneKontaktowe = MapV3ToV2(source.DaneKontaktowe);

			return response;
		}

		private static TDaneIdentyfikacyjneV2Input MapV3ToV2(PodmiotV3Base.TDaneIdentyfikacyjneV3 source)
		{
			if (source == null) return null;

			var response = new TDaneIdentyfikacyjneV2Input();

			if (!string.IsNullOrEmpty(source.NIP))
				response.Nip = source.NIP;

			if (!string.IsNullOrEmpty(source.PelnaNazwa))
				response.PelnaNazwa = source.PelnaNazwa;

			response.KodUe = MapStringToEnum<PrefixPodatnika>(source.KodUe);

			if (!string.IsNullOrEmpty(source.NrVatUe))
				response.NrVatUe = source.NrVatUe;

			// EL, the prefix Greece uses in EU VAT numbers, is rewritten to the ISO code GR before
			// it is parsed into KodKraju.
			var kraj = source.KodKraju == "EL" ? "GR" : source.KodKraju;
			response.KodKraju = MapStringToEnum<KodKraju>(kraj);

			if (!string.IsNullOrEmpty(source.NrId))
				response.NrId = source.NrId;

			// BrakId is copied unchanged, including a null.
			response.BrakId = source.BrakId;

			return response;
		}

		private static AdresV2Input MapV3ToV2(AdresV3 source)
		{
			if (source == null) return null;

			var response = new AdresV2Input();

			// Applies the same EL to GR rewrite as identification data, so addresses and
			// identifiers map Greece to the same KodKraju value.
			var kraj = source.KodKraju == "EL" ? "GR" : source.KodKraju;
			response.KodKraju = MapStringToEnum<KodKraju>(kraj);

			if (!string.IsNullOrEmpty(source.AdresL1))
				response.AdresL1 = source.AdresL1;

			if (!string.IsNullOrEmpty(source.AdresL2))
				response.AdresL2 = source.AdresL2;

			if (!string.IsNullOrEmpty(source.GLN))
				response.Gln = source.GLN;

			return response;
		}

		private static TStatusPodatnikaV2Input MapV3ToV2(PodmiotToV3.TStatusPodatnikaV3 source)
		{
			if (source == null) return null;

			// The four status flags are copied one to one, with no defaults applied.
			var response = new TStatusPodatnikaV2Input()
			{
				WLikwidcji = source.WLikwidcji,
				WPostepowaniuRestr = source.WPostepowaniuRestr,
				WSpadku = source.WSpadku,
				WUpdalosci = source.WUpdalosci
            };

			return response;
		}

		/// <summary>
		/// Null contacts are dropped. A contact with only empty strings still produces an entry
		/// whose fields are unset.
		/// </summary>
		private static List<TDaneKontaktoweV2Input> MapV3ToV2(List<PodmiotV3Base.TDaneKontaktoweV3> source)
		{
			if (source == null) return null;

			var response = new List<TDaneKontaktoweV2Input>();

			foreach (var kontakt in source)
			{
				var konaktowe = MapV3ToV2(kontakt);
				if (konaktowe != null)
					response.Add(konaktowe);
			}

			return response;
		}

		/// <summary>
		/// Empty strings are not copied, which leaves Email or Telefon at the input's default.
		/// </summary>
		private static TDaneKontaktoweV2Input MapV3ToV2(PodmiotV3Base.TDaneKontaktoweV3 source)
		{
			if (source == null) return null;

			var result = new TDaneKontaktoweV2Input();

			if (!string.IsNullOrEmpty(source.Email))
				result.Email = source.Email;

			if (!string.IsNullOrEmpty(source.Telefon))
				result.Telefon = source.Telefon;

			return result;
		}

		/// <summary>
		/// Each third party goes through the single-item Map overload for TrzeciPodmiotV3, and null
		/// results are skipped.
		/// </summary>
		private static List<TrzeciPodmiotV3Input> Map(List<TrzeciPodmiotV3> source)
		{
			if (source == null) return null;

			var response = new List<TrzeciPodmiotV3Input>();

			foreach (var sOdbiorca in source)
			{
				var odbiorca = Map(sOdbiorca);
				if (odbiorca != null)
					response.Add(odbiorca);
			}

			return response;
		}
	}
}
