/*
 * Asks IDrasaBex whether an integration key is valid for a given NIP, in both an async and a
 * synchronous form. Both paths follow the same order: call IsIntegrationKeyValidAsync, silently
 * log the session out when the result reports an unauthorized or unauthenticated state, then throw
 * ChmuraSymfoniiResponseException for any error result. Otherwise they return the boolean. The
 * synchronous ExecuteOperation runs the async call on the application dispatcher and waits in a
 * nested dispatcher frame until it finishes.
 */
using System;
using System.Threading.Tasks;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using System.Windows.Threading;
using System.Windows;
using Lorvomex.Common.PrismLayer;
using Lorvomex.Authorization.Application.Interfaces;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    public class KsefEArchiveKeyVerificationOperation : IeArchiveOperationAsync<bool, KsefEArchiveKeyVerificationOperationArgs>
    {
        private readonly IDrasaBex _drasaBex;
        private readonly IAuthSessionManager _sessionManager;

        public KsefEArchiveKeyVerificationOperation(
            IDrasaBex drasaBex,
            IAuthSessionManager sessionManager)
        {
            _drasaBex = drasaBex;
            _sessionManager = sessionManager;
        }

        public async Task<bool> ExecuteOperationAsync(KsefEArchiveKeyVerificationOperationArgs operationArgs)
        {
            var integrationKey = operationArgs.Id;
            ILorvomexCloudResult<bool> requestResult = await _drasaBex.IsIntegrationKeyValidAsync(
                integrationKey,
                operationArgs.NIP
            );

            // Logout runs before the error check, so an authorization failure both ends the
            // session and still throws below.
            if (requestResult.IsUnauthorized() || requestResult.IsUnauthenticated())
            {
                await _sessionManager.LogoutAsync(silent: true);
            }

            if (requestResult.IsError())
            {
                throw new ChmuraSymfoniiResponseException(requestResult.GetMessage());
            }

            return requestResult.Result();
        }

        public string GetOperationName()
        {
            return EArchiveOperationNames.VerifyEArchiveKey;
        }

        public ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            // Only KsefEArchiveKeyVerificationOperationArgs are accepted; any other argument type,
            // or null, throws ArgumentException.
            if (operationArgs is not KsefEArchiveKeyVerificationOperationArgs args)
            {
                throw new ArgumentException();
            }

            var integrationKey = args.Id;
            // The dispatcher callback fills these before it releases the frame: result holds the
            // service reply and error holds any exception thrown by the call.
            ILorvomexCloudResult<bool> result = null;
            Exception error = null;
            // PushFrame below runs a nested message loop that keeps pumping dispatcher messages
            // while this method waits. Setting Continue to false in the callback's finally ends
            // that loop whether the call succeeded or threw.
            var frame = new DispatcherFrame();
            // Send priority puts the callback ahead of other queued dispatcher work.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(async () =>
            {
                try
                {
                    result = await _drasaBex.IsIntegrationKeyValidAsync(integrationKey, args.NIP);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    frame.Continue = false;
                }
            }));
          
            Dispatcher.PushFrame(frame);

            // An exception captured inside the callback is raised here on the calling thread,
            // before the result is inspected.
            if (error != null) throw error;
            
            if (result.IsUnauthorized() || result.IsUnauthenticated())
            {
                _sessionManager.LogoutAsync(silent: true);
            }

            if (result.IsError())
            {
                throw new ChmuraSymfoniiResponseException(result.GetMessage());
            }

            return new ExecuteOperationResult(operationArgs, result.Result());
        }
    }
}
