/*
 * Intercepted calls pass through Invoke, which verifies the coded operations before the call
 * proceeds. If verification throws, the exception becomes the call's result and the target is not
 * run; otherwise the rest of the pipeline runs and its result is returned unchanged. Order comes
 * from the attribute and ranks this handler in the pipeline.
 */
using PrilaDex.Users.Interfaces.Services;
using System;
using System.Transactions;
using Unity.Interception.Interceptors.TypeInterceptors.VirtualMethodInterception;
using Unity.Interception.PolicyInjection.Pipeline;

namespace PrilaDex.Users.Interfaces.Interceptors
{
    public class UserPermissionsCallHandler : ICallHandler
    {
        private string[] operationIds;
        private IPermissionsManager permissionsManager;

        public UserPermissionsCallHandler(int order, string[] operationIds, IPermissionsManager permissionsManager)
        {
            Order = order;

            this.operationIds = operationIds;
            this.permissionsManager = permissionsManager;
        }

        public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            try
            {
                // Suppressing the ambient transaction keeps the permission lookup out of any
                // transaction the caller has open.
                using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
                {
                    // With no codes the check is skipped and the call goes through; a null array
                    // throws here and is returned as a failure.
                    foreach (var item in operationIds)
                    {
                        permissionsManager.VerifyAccessEx(operationIds);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception reaches the caller through the return value, so the caller sees it
                // thrown as if the target had failed.
                return new VirtualMethodReturn(input, ex);
            }

            // Runs the remaining handlers and the target; any exception they raise stays inside
            // the returned result.
            var result = getNext()(input, getNext);

            _ = result.Exception;

            return result;
        }

        public int Order { get; set; }
    }
}
