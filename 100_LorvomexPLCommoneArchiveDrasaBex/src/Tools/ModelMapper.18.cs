using System;
using Lorvomex.GraphQL.ClientApi;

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
	}
}
