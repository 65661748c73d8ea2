/*
 * Ends the authentication session through the session manager and blocks the caller until the
 * asynchronous logout has finished. LogoutAsync posts the call to the application dispatcher and
 * pushes a nested DispatcherFrame, so the UI thread keeps processing messages while it waits. The
 * result or the exception comes back through captured locals. ExecuteOperation reads the silent
 * flag only from KsefLogoutOperationArgs, defaults it to false for any other argument type, and
 * turns any exception into a false result.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations;

public class KsefLogoutOperation : IeArchiveOperation
{
    private readonly IAuthSessionManager sessionManager;
        
    public KsefLogoutOperation(IAuthSessionManager sessionManager)
    {
        this.sessionManager = sessionManager;
    }
        
    public ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
    {
        var silent = (operationArgs as KsefLogoutOperationArgs)?.silent ?? false;
        try
        {
            var result = LogoutAsync(silent);
            return new ExecuteOperationResult(operationArgs, result);
        }
        catch (Exception)
        {
            return new ExecuteOperationResult(operationArgs, false);
        }
    }
        
    public bool LogoutAsync(bool silent)
    {
        bool result = false;
        Exception error = null;

        var frame = new DispatcherFrame();
        Application.Current.Dispatcher.BeginInvoke(new Action(async () =>
        {
            try
            {
                result = await sessionManager.LogoutAsync(silent);
            }
            catch (Exception e)
            {
                error = e;
            }
            finally
            {
                // Clearing Continue in finally ends PushFrame on both success and failure; without
                // it the nested message loop would never return.
                frame.Continue = false;
            }
        }));
        Dispatcher.PushFrame(frame);

        // An exception captured inside the dispatcher callback is rethrown on the calling side,
        // where ExecuteOperation turns it into a false result.
        if (error != null) throw error;
        return result; 
    }

    public string GetOperationName()
    {
        return EArchiveOperationNames.EArchiveEndSession;
    }
}
