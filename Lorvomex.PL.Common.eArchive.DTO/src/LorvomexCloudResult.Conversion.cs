using System.Collections.Generic;
using System.Linq;
using Lorvomex.GraphQL.ClientApi;
using PrilaDex.Common.Metadata.API.DTO;

namespace Lorvomex.PL.Common.eArchive.DTO
{
	/// <summary>
	/// The conversion DrasaBex (DrasaBex.Attachments) makes of a failed answer into the result of
	/// another type: the errors, the message, the auth flags and the field messages carry over, the
	/// result value does not.
	/// </summary>
	public partial class LorvomexCloudResult<T>
	{
		/// <summary>
		/// The errors of a cloud answer, one per GraphQL error (its message).
		/// </summary>
		public static LorvomexCloudResult<T> ConvertFromResultDTO<TData>(GraphqlResponse<TData> response)
		{
			var converted = new LorvomexCloudResult<T>();
			if (response?.Errors == null)
				return converted;

			foreach (GraphqlErrorObject error in response.Errors)
				converted.AddError(error?.Message);

			return converted;
		}

		/// <summary>
		/// The state of a result of another type; no result (null) gives an empty result.
		/// </summary>
		public static LorvomexCloudResult<T> ConvertFromResultDTO<TOther>(LorvomexCloudResult<TOther> source)
		{
			var converted = new LorvomexCloudResult<T>();
			if (source == null)
				return converted;

			converted.message = source.message;
			converted.errors.AddRange(source.errors ?? new List<string>());
			converted.unauthenticated = source.IsUnauthenticated();
			converted.unauthorized = source.IsUnauthorized();
			converted.dataFieldMessages.AddRange(source.GetDataFieldMessages() ?? new List<DataFieldMessage>());
			return converted;
		}
	}
}
