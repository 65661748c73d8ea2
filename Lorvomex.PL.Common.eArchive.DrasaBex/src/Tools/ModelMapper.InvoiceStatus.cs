using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
	public static partial class ModelMapper
	{
		/// <summary>
		/// The status of a checked invoice (DrasaBex.GetInvoiceStatusAsync): a missing id becomes
		/// Guid.Empty; the KSeF status comes from the status code (Status holds the translated text)
		/// and is left at its default when the code is missing or not a KSeF status.
		/// </summary>
		public static DTO.InvoiceStatusTypeBaseDTO MapToInvoiceStatusTypeBaseDTO(CheckInvoiceDto source)
		{
			if (source == null)
			{
				return null;
			}

			var result = new DTO.InvoiceStatusTypeBaseDTO();
			result.Id = source.InvoiceId ?? Guid.Empty;
			if (!string.IsNullOrEmpty(source.KsefNumber))
			{
				result.KsefNumber = source.KsefNumber;
			}
			if (Enum.TryParse(source.StatusCode, true, out KSeFStatus status) && Enum.IsDefined(typeof(KSeFStatus), status))
			{
				result.KSeFStatus = EnumMapperHelper.MapKSeFStatus(status);
			}
			return result;
		}

		/// <summary>
		/// The invoice list rows of a page of invoices (DrasaBex.ProcessResponseForGetInvoicesAsync),
		/// as DrasaBex.IntegrationKey maps them: the system enum values name the modules that downloaded each
		/// invoice (without them DownloadedByModules reads "błąd"); rows mapped to null are dropped.
		/// </summary>
		public static IEnumerable<CardIndexInvoiceDTO> Map(ICollection<InvoiceDto> source, BitEnumValuesResult systemEnumResult = null)
		{
			if (source == null)
			{
				return null;
			}

			return source.Select(x => MapCX(x, systemEnumResult)).Where(x => x != null).ToList();
		}
	}
}
