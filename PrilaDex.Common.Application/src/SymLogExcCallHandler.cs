/*
 * A Unity interception handler that passes each call down the pipeline and logs failures through
 * ExceptionsLog, which must be set before the first call. An exception carried in the returned
 * result is logged, and the result goes back unchanged, so the caller still receives it. An
 * exception thrown out of the pipeline is logged, then ends the process through
 * Environment.FailFast.
 */
using System;
using Unity.Interception.PolicyInjection.Pipeline;
using PrilaDex.Common.Interfaces;
using System.Runtime.ExceptionServices;
using System.Security;

namespace PrilaDex.Common.Application
{
    public class SymLogExcCallHandler : ICallHandler
    {
        public IExceptionsLog ExceptionsLog
        {
            get;
            set;
        }

        /// <summary>
        /// Attribute HandleProcessCorruptedStateExceptions is only supported for the classic CLR runtime (.NET Framework). For more information, see HandleProcessCorruptedStateExceptions.
        /// To be found here - https://docs.microsoft.com/pl-pl/dotnet/api/system.runtime.exceptionservices.handleprocesscorruptedstateexceptionsattribute?view=netframework-4.7.2
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            try
            {
                // getNext() yields the next handler's delegate, and invoking it with the same
                // input and getNext runs the rest of the chain down to the target method.
                IMethodReturn result = getNext()(input, getNext);
                if (result.Exception != null)
                {
                    ExceptionsLog.LogPipelineException(result.Exception);
                }

                return result;
            }
            catch (Exception e)
            {
                ExceptionsLog.LogPipelineException(e);
                Environment.FailFast(e.Message, e);
                return null;
            }
        }

        public int Order
        {
            get;
            set;
        }
    }
}
