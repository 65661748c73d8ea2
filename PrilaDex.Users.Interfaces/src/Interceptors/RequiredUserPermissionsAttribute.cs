/*
 * Unity policy-injection attribute that puts a permission check in front of a method or property.
 * When Unity builds the pipeline, CreateHandler resolves IPermissionsManager from the container
 * and passes it, with this attribute's order and operation codes, to a new
 * UserPermissionsCallHandler.
 */
using System;
using Unity;
using Unity.Interception.PolicyInjection.Pipeline;
using Unity.Interception.PolicyInjection.Policies;
using PrilaDex.Users.Interfaces.Services;

namespace PrilaDex.Users.Interfaces.Interceptors
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class RequiredUserPermissionsAttribute : HandlerAttribute
    {
        private int order;
        private string[] operationIds;

        /// <summary>
        /// Without an explicit order the handler gets 1000, which sets its place among the other
        /// handlers in the pipeline.
        /// </summary>
        public RequiredUserPermissionsAttribute(params string[] operationsIds)
        {
            order = 1000;
            this.operationIds = operationsIds;
        }

        public RequiredUserPermissionsAttribute(int order, params string[] operationsIds)
        {
            this.order = order;
            this.operationIds = operationsIds;
        }

        public override ICallHandler CreateHandler(IUnityContainer container)
        {
            return new UserPermissionsCallHandler(order, operationIds, container.Resolve<IPermissionsManager>());
        }

        /// <summary>
        /// Replacing the array after CreateHandler has run leaves existing handlers holding the
        /// array they were given.
        /// </summary>
        public string[] OperationIds
        {
            get { return operationIds; }
            set { operationIds = value; }
        }

    }
}
