using System.Collections.Generic;
using System.Linq;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
	public static partial class ModelMapper
	{
		/// <summary>
		/// The messages of the GraphQL errors of an answer (DrasaBex.SendToEArchive's not sent entries); none when
		/// the answer has no errors.
		/// </summary>
		public static List<string> Map(List<GraphqlErrorObject> errors)
		{
			return errors?.Select(error => error.Message).ToList() ?? new List<string>();
		}

		/// <summary>
		/// The answer of a send by file hash, as Map(SendToEArchiveV2ResponseType): only the invoice
		/// number is carried over.
		/// </summary>
		public static InvoiceSendResponseTypeBaseDTO Map(SendToEArchiveAttachmentsOnlyResponseType source)
		{
			if (source == null)
			{
				return null;
			}

			InvoiceSendResponseTypeBaseDTO response = new InvoiceSendResponseTypeBaseDTO();
			if (source.Numer.HasValue)
			{
				response.InvoiceKsefId = source.Numer.Value.ToString();
			}

			return response;
		}
	}
}
