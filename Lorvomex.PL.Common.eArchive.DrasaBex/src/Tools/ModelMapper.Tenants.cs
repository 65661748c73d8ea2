/*
 * Converts between the eArchive DTOs and the GraphQL client API types. The private overloads build
 * GraphQL input objects from invoice parts: transport, order with its rows, and footer with its
 * registers. The public overloads turn GraphQL responses (attachment errors, tenants,
 * environments, companies, current user, invoice statuses) into DTOs. Most single-object mappers
 * return null for a null source and assign a string property only when it is non-empty. Overloads
 * are chosen by argument type, and enum fields go through MapStringToEnum, an enum Map overload or
 * EnumMapperHelper.
 */
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    public static partial class ModelMapper
    {
		/// <summary>
		/// Builds the transport input field by field and returns null for a null source. Nested
		/// parties and addresses go through the matching Map overloads. Non-empty strings are
		/// copied, and empty or null strings leave the target property unassigned.
		/// </summary>
		private static TTransportV2Input MapV2(DTO.WarunkiTransakcjiV2.TransportV2 s)
		{
			if (s == null)
			{
				return null;
			}
			var transportV2 = new TTransportV2Input();
			transportV2.Przewoznik = Map(s.Przewoznik);
			transportV2.WysylkaZ = Map(s.WysylkaZ);
			transportV2.WysylkaDo = Map(s.WysylkaDo);
			// Intermediate addresses whose mapping returns null are dropped. If none remain,
			// WysylkaPrzez stays unassigned instead of being set to an empty list; for example,
			// two null entries produce no list at all.
			if (s.WysylkaPrzez != null)
			{
				var result = new List<AdresV2Input>();
				foreach (var item in s.WysylkaPrzez)
				{
					var adres = Map(item);
					if (adres != null)
					{
						result.Add(adres);
					}
				}
				if (result.Count > 0)
				{
					transportV2.WysylkaPrzez = result;
				}
			}
			// The nullable DTO enum is turned into its member name and parsed into the GraphQL
			// enum, so the two enums are matched only by member name. A null value maps to null
			// without calling the parser.
			transportV2.RodzajTransportu = s.RodzajTransportu == null ? null : MapStringToEnum<Lorvomex.GraphQL.ClientApi.RodzajTransportu>(s.RodzajTransportu.Value.ToString());
			transportV2.OpisLadunku = s.OpisLadunku == null ? null : MapStringToEnum<Lorvomex.GraphQL.ClientApi.Ladunek>(s.OpisLadunku.Value.ToString());
			// The flag is copied as it is, with no emptiness check, unlike the descriptive strings
			// around it; LadunekInny below is handled the same way.
			transportV2.TransportInny = s.TransportInny;
			if (!string.IsNullOrEmpty(s.OpisInnegoTransportu))
			{
				transportV2.OpisInnegoTransportu = s.OpisInnegoTransportu;
			}
			if (!string.IsNullOrEmpty(s.NrZleceniaTransportu))
			{
				transportV2.NrZleceniaTransportu = s.NrZleceniaTransportu;
			}
			if (!string.IsNullOrEmpty(s.JednostkaOpakowania))
			{
				transportV2.JednostkaOpakowania = s.JednostkaOpakowania;
			}
			transportV2.LadunekInny = s.LadunekInny;
			if (!string.IsNullOrEmpty(s.OpisInnegoLadunku))
			{
				transportV2.OpisInnegoLadunku = s.OpisInnegoLadunku;
			}
			// Start and end timestamps are copied without any check that the end comes after the
			// start.
			transportV2.DataGodzRozpTransportu = s.DataGodzRozpTransportu;
			transportV2.DataGodzZakTransportu = s.DataGodzZakTransportu;
			return transportV2;
		}

		/// <summary>
		/// Maps an order: the total value is copied directly and the rows are handled by the list
		/// overload below.
		/// </summary>
		private static ZamowienieV2Input Map(DTO.ZamowienieV2 source)
		{
			if (source == null)
			{
				return null;
			}
			var result = new ZamowienieV2Input();
			result.Wartosc = source.Wartosc;
			result.Wiersze = Map(source.Wiersze);
			return result;
		}

		/// <summary>
		/// A null list gives null, but a non-null list whose items are all null gives an empty
		/// list. This differs from WysylkaPrzez in MapV2, which leaves the property unassigned in
		/// that case.
		/// </summary>
		private static List<ZamowienieWierszV2Input> Map(List<DTO.ZamowienieV2.ZamowienieWierszV2> source)
		{
			if (source == null)
			{
				return null;
			}
			var result = new List<ZamowienieWierszV2Input>();
			foreach (var item in source)
			{
				var wierszItem = Map(item);
				if (wierszItem != null)
				{
					result.Add(wierszItem);
				}
			}
			return result;
		}

		/// <summary>
		/// Maps one order row. Identifying and classification strings are copied only when
		/// non-empty. Amounts, quantities and flags are copied unconditionally, and coded values
		/// are parsed into GraphQL enums.
		/// </summary>
		private static ZamowienieWierszV2Input Map(DTO.ZamowienieV2.ZamowienieWierszV2 source)
		{
			if (source == null)
			{
				return null;
			}
			var result = new ZamowienieWierszV2Input();
			if (!string.IsNullOrEmpty(source.UnikalnyNumer))
			{
				result.UnikalnyNumer = source.UnikalnyNumer;
			}
			result.DataDostawy = source.DataDostawy;
			if (!string.IsNullOrEmpty(source.Nazwa))
			{
				result.Nazwa = source.Nazwa;
			}
			if (!string.IsNullOrEmpty(source.GTIN))
			{
				result.Gtin = source.GTIN;
			}
			if (!string.IsNullOrEmpty(source.PKWIU))
			{
				result.Pkwiu = source.PKWIU;
			}
			if (!string.IsNullOrEmpty(source.CN))
			{
				result.Cn = source.CN;
			}
			if (!string.IsNullOrEmpty(source.PKOB))
			{
				result.Pkob = source.PKOB;
			}
			// GTU, StawkaPodatku and Procedura are passed to MapStringToEnum as they are, so their
			// empty or null handling is decided by that helper.
			result.Gtu = MapStringToEnum<Lorvomex.GraphQL.ClientApi.Gtu>(source.GTU);
			if (!string.IsNullOrEmpty(source.DodatkoweInfo))
			{
				result.DodatkoweInfo = source.DodatkoweInfo;
			}
			if (!string.IsNullOrEmpty(source.JM))
			{
				result.Jm = source.JM;
			}
			// Quantities, prices and values are taken over as they are; no totals are recomputed
			// or cross-checked here.
			result.Ilosc = source.Ilosc;
			result.CenaNetto = source.CenaNetto;
			result.CenaBrutto = source.CenaBrutto;
			result.KwotaOpustu = source.KwotaOpustu;
			result.WartoscNetto = source.WartoscNetto;
			result.WartoscBrutto = source.WartoscBrutto;
			result.StawkaPodatku = MapStringToEnum<Lorvomex.GraphQL.ClientApi.StawkaPodatku>(source.StawkaPodatku);
			// ProceduraVat goes through ToString before the lookup, unlike the neighbouring enum
			// fields, so its member name must match a GraphQL enum member.
			result.ProceduraVat = MapStringToEnum<Lorvomex.GraphQL.ClientApi.ProceduraVat>(source.ProceduraVat.ToString());
			result.KwotaAkcyzy = source.KwotaAkcyzy;
			result.KursWaluty = source.KursWaluty;
			result.Procedura = MapStringToEnum<Lorvomex.GraphQL.ClientApi.OznaczenieProcedury>(source.Procedura);
			result.StawkaOss = source.StawkaOSS;
			result.ZnacznikTowaruLubUslugi = source.ZnacznikTowaruLubUslugi;
			result.WartoscVat = source.WartoscVat;
			result.StanPrzed = source.StanPrzed;
			result.ZnacznikZamowieniaTowaruLubUslugi = source.ZnacznikZamowieniaTowaruLubUslugi;
			result.PodatekVatTaxFree = source.PodatekVatTaxFree;

			return result;
		}

		/// <summary>
		/// Maps the invoice footer. Informacje is copied only when non-null, and registers are
		/// delegated to the list overload.
		/// </summary>
		private static StopkaV2Input Map(DTO.StopkaV2 source)
		{
			if (source == null)
			{
				return null;
			}
			var result = new StopkaV2Input();
			if (source.Informacje != null)
			{
				result.Informacje = source.Informacje;
			}
			result.Rejestry = Map(source.Rejestry);
			return result;
		}

		/// <summary>
		/// Same rule as the order-row list: a null list gives null and null entries are skipped.
		/// </summary>
		private static List<StopkaRejestrV2Input> Map(List<DTO.StopkaRejestrV2> source)
		{
			if (source == null)
			{
				return null;
			}
			var result = new List<StopkaRejestrV2Input>();
			foreach (var item in source)
			{
				var wierszItem = Map(item);
				if (wierszItem != null)
				{
					result.Add(wierszItem);
				}
			}
			return result;
		}

		/// <summary>
		/// Maps one register entry, copying each identifier only when it is non-empty.
		/// </summary>
		private static StopkaRejestrV2Input Map(DTO.StopkaRejestrV2 source)
		{
			if (source == null)
			{
				return null;
			}
			var rejestr = new StopkaRejestrV2Input();
			if (!string.IsNullOrEmpty(source.PelnaNazwa))
			{
				rejestr.PelnaNazwa = source.PelnaNazwa;
			}
			if (!string.IsNullOrEmpty(source.KRS))
			{
				rejestr.Krs = source.KRS;
			}
			if (!string.IsNullOrEmpty(source.REGON))
			{
				rejestr.Regon = source.REGON;
			}
			if (!string.IsNullOrEmpty(source.BDO))
			{
				rejestr.Bdo = source.BDO;
			}
			return rejestr;
		}

        /// <summary>
        /// Pairs every attachment response with every GraphQL error, so 2 responses and 3 errors
        /// yield 6 entries, all with Success false. A null for either argument returns null, and an
        /// empty error collection returns an empty list.
        /// </summary>
        public static List<AddAttachmentResponseTypeBaseDTO> Map(List<AddAttachmentResponse> addAtachmentResponse, ICollection<GraphqlErrorObject> errors)
        {
            if (addAtachmentResponse == null || errors == null)
            {
                return null;
            }

            var result = new List<AddAttachmentResponseTypeBaseDTO>();

            foreach (var v in addAtachmentResponse)
            {
                foreach (var error in errors)
                {
                    var attachmentResponse = new AddAttachmentResponseTypeBaseDTO();
                    attachmentResponse.SourceId = v.SourceId;
                    attachmentResponse.Message = error.Message;
                    attachmentResponse.Success = false;
                    result.Add(attachmentResponse);
                }                
            }

            return result;
        }

        /// <summary>
        /// Converts each tenant and skips entries whose mapping returns null, which happens only
        /// for null elements. The result is a List exposed as IEnumerable.
        /// </summary>
        public static IEnumerable<TenantTypeBaseDTO> Map(ICollection<TenantResponse> source)
        {
            var result = new List<TenantTypeBaseDTO>();

            foreach (var v in source)
            {
                var value = Map(v);
                if (value != null)
                {
                    result.Add(value);
                }
            }
            return result;
        }

        /// <summary>
        /// Same pattern as the tenant collection: null environments are left out and order is kept.
        /// </summary>
        public static IEnumerable<EnvironmentTypeBaseDTO> Map(ICollection<EnvironmentViewModel> source)
        {
            var result = new List<EnvironmentTypeBaseDTO>();

            foreach (var v in source)
            {
                var value = Map(v);
                if (value != null)
                {
                    result.Add(value);
                }
            }
            return result;
        }

        /// <summary>
        /// Same pattern for companies; null elements are omitted from the result.
        /// </summary>
        public static IEnumerable<CompanyTypeBaseDTO> Map(ICollection<Company> source)
        {
            var result = new List<CompanyTypeBaseDTO>();

            foreach (var v in source)
            {
                var value = Map(v);
                if (value != null)
                {
                    result.Add(value);
                }
            }
            return result;
        }

        /// <summary>
        /// Only the e-mail address is mapped, and an empty one leaves the DTO property unassigned.
        /// </summary>
        public static CurrentUserResponseTypeDTO Map(CurrentUserViewModel source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new CurrentUserResponseTypeDTO();
            if (!string.IsNullOrEmpty(source.Email))
            {
                result.Email = source.Email;
            }
            return result;
        }

        /// <summary>
        /// A missing tenant Id becomes Guid.Empty, so callers see no difference between an absent
        /// id and an empty one. IdentifierType is converted by the enum Map overload only when
        /// present.
        /// </summary>
        public static TenantTypeBaseDTO Map(TenantResponse source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new TenantTypeBaseDTO();
            result.Id = source.Id.HasValue ? source.Id.Value : Guid.Empty;
            if (!string.IsNullOrEmpty(source.Identifier))
            {
                result.Identifier = source.Identifier;
            }
            if (source.IdentifierType.HasValue)
            {
                result.IdentifierType = Map(source.IdentifierType.Value);
            }
            if (!string.IsNullOrEmpty(source.Name))
            {
                result.Name = source.Name;
            }
            return result;
        }

        /// <summary>
        /// Mirrors the tenant mapper. A missing EnvironmentId becomes Guid.Empty, and Status and
        /// Type are mapped only when they have values.
        /// </summary>
        public static EnvironmentTypeBaseDTO Map(EnvironmentViewModel source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new EnvironmentTypeBaseDTO();
            result.EnvironmentId = source.EnvironmentId.HasValue ? source.EnvironmentId.Value : Guid.Empty;
            if (!string.IsNullOrEmpty(source.Name))
            {
                result.Name = source.Name;
            }
            if (source.Status.HasValue)
            {
                result.Status = Map(source.Status.Value);
            }
            if (source.Type.HasValue)
            {
                result.Type = Map(source.Type.Value);
            }
            return result;
        }

        /// <summary>
        /// Returns an empty list, not null, for a null source. TenantId comes from the first
        /// environment whose Type name equals TENANT ignoring case, or Guid.Empty if there is none.
        /// Every COMPANY environment then becomes one entry that shares that TenantId.
        /// </summary>
        public static IEnumerable<DTO.DTOs.MyEnvironment.CloudEnvironmentWithCompanyData> MapToCloudEnvironmentWithCompanyData(ICollection<EnvironmentViewModel> source)
        {
            var values = new List<DTO.DTOs.MyEnvironment.CloudEnvironmentWithCompanyData>();
            if (source == null)
            {
                return values;
            }
            var tenant = source.FirstOrDefault(e => e.Type.HasValue && e.Type.Value.ToString().Equals("TENANT", StringComparison.OrdinalIgnoreCase));
            var tenantId = tenant?.EnvironmentId ?? Guid.Empty;
            foreach (var v in source.Where(e => e.Type.HasValue && e.Type.Value.ToString().Equals("COMPANY", StringComparison.OrdinalIgnoreCase)))
            {
                var value = new DTO.DTOs.MyEnvironment.CloudEnvironmentWithCompanyData();
                // CompanyId starts as the environment id and is replaced by Company.Id when the
                // nested company has one. For example, environment A with company B gives
                // CompanyId B and EnvironmentId A.
                value.CompanyId = v.EnvironmentId.HasValue ? v.EnvironmentId.Value : Guid.Empty;
                value.TenantId = tenantId;
                value.Type = v.Type == null ? "NoTypeProvided" : Map(v.Type.Value);
                if (v.Company != null)
                {
                    if (v.Company.Id != null)
                    {
                        value.CompanyId = v.Company.Id.Value;
                    }
                    if (!string.IsNullOrEmpty(v.Company.Identifier))
                    {
                        value.Identifier = v.Company.Identifier;
                    }
                    if (v.Company.IdentifierType.HasValue)
                    {
                        value.IdentifierType = Map(v.Company.IdentifierType.Value);
                    }
                }
                // EnvironmentId is assigned only when present, so without it the property keeps
                // its default while CompanyId has already been set to Guid.Empty.
                if (v.EnvironmentId != null)
                {
                    value.EnvironmentId = v.EnvironmentId.Value;
                }
                if (!string.IsNullOrEmpty(v.Name))
                {
                    value.Name = v.Name;
                }
                values.Add(value);
            }
            return values;
        }

        /// <summary>
        /// Maps a company the same way as a tenant, plus the Nip value, which is copied into NIP
        /// only when non-empty.
        /// </summary>
        public static CompanyTypeBaseDTO Map(Company source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new CompanyTypeBaseDTO();
            result.Id = source.Id.HasValue ? source.Id.Value : Guid.Empty;
            if (!string.IsNullOrEmpty(source.Name))
            {
                result.Name = source.Name;
            }
            if (!string.IsNullOrEmpty(source.Identifier))
            {
                result.Identifier = source.Identifier;
            }
            if (source.IdentifierType.HasValue)
            {
                result.IdentifierType = Map(source.IdentifierType.Value);
            }
            if (!string.IsNullOrEmpty(source.Nip))
            {
                result.NIP = source.Nip;
            }
            return result;
        }

        /// <summary>
        /// Maps an invoice status. A missing Id becomes Guid.Empty, KsefDate is copied as it is,
        /// and KSeFStatus is converted by EnumMapperHelper only when present.
        /// </summary>
        public static DTO.InvoiceStatusTypeBaseDTO Map(InvoiceDto source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new DTO.InvoiceStatusTypeBaseDTO();
            result.Id = source.Id.HasValue ? source.Id.Value : Guid.Empty;
            result.KsefDate = source.KsefDate;
            if (!string.IsNullOrEmpty(source.KsefNumber))
            {
                result.KsefNumber = source.KsefNumber;
            }
            if (source.KSeFStatus.HasValue)
            {
                result.KSeFStatus = EnumMapperHelper.MapKSeFStatus(source.KSeFStatus.Value);
            }
            return result;
        }

        /// <summary>
        /// Unlike the other collection mappers, null elements are not filtered out: each becomes a
        /// null entry. The output therefore keeps the input's count and order.
        /// </summary>
        public static List<DTO.InvoiceStatusTypeBaseDTO> Map(List<InvoiceDto> source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new List<DTO.InvoiceStatusTypeBaseDTO>();
            foreach (var v in source)
            {
                result.Add(Map(v));
            }
            return result;
        }

    }
}
