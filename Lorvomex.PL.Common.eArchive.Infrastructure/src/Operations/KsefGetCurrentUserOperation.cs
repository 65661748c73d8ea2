/*
 * Reads the signed-in cloud user and returns only their email as a CurrentUserResult; the
 * synchronous ExecuteOperation throws NotSupportedException.
 */
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using System;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
	public class KsefGetCurrentUserOperation : IeArchiveOperationAsync<CurrentUserResult, ExecuteEArchiveOperationArgs>
	{
		private readonly IDrasaBex drasaBex;

		public KsefGetCurrentUserOperation(IDrasaBex drasaBex)
		{
			this.drasaBex = drasaBex;
		}

		public ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
		{
			throw new NotSupportedException();
		}

		public async Task<CurrentUserResult> ExecuteOperationAsync(ExecuteEArchiveOperationArgs operationArgs)
		{
			// The arguments are used for nothing except this null check.
			if (operationArgs == null)
			{
				throw new ArgumentNullException(nameof(operationArgs));
			}

			ILorvomexCloudResult<CurrentUserResponseTypeDTO> responseResult = await drasaBex.GetCurrentUserAsync();

			// An error result becomes ChmuraSymfoniiResponseException carrying the cloud's
			// message. Otherwise Email is the only field copied from the result.
			if (responseResult.IsError())
			{
				throw new ChmuraSymfoniiResponseException(responseResult.GetMessage());
			}

			CurrentUserResult response = new CurrentUserResult
			{
				Email = responseResult?.Result().Email
			};
			return response;
		}

		public string GetOperationName()
		{
			return EArchiveOperationNames.GetCurrentUser;
		}
	}
}
