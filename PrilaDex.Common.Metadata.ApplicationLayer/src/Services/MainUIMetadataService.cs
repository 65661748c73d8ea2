/*
 * Routes a UI metadata request through service types registered against XPath keys, and each
 * service builds on the metadata left by the previous one. Generic services run only when no
 * metadata is supplied. Custom services run next, then services registered for the data's XPath
 * when data is present. Service instances are built lazily by the factory and cached per type
 * under a lock.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    public class MainUIMetadataService : IMainUIMetadataService, IUIMetadataService
    {
        private readonly IServiceFactory serviceFactory;

        /// <summary>
        /// One cached instance per service type, reused across requests; accessed only inside
        /// lockObj.
        /// </summary>
        private Dictionary<Type, IUIMetadataService> servicesInstances = new Dictionary<Type, IUIMetadataService>();

        private ServiceRegistry serviceRegistry = new ServiceRegistry();
        private object lockObj = new object();

        public MainUIMetadataService(IServiceFactory serviceFactory)
        {
            this.serviceFactory = serviceFactory;
        }

        public UIOperationResult GetUIMetadata(ExecuteUIOperationArgs args)
        {
            if (args.UIMetadata == null)
                args.UIMetadata = this.GetUIMetadata(XPathExtensions.JoinWithRoot("Generic"), args)?.UIMetadata;
            // If the custom services leave null metadata, the generic or supplied value is kept.
            args.UIMetadata = this.GetUIMetadata(XPathExtensions.JoinWithRoot("Custom"), args)?.UIMetadata ?? args.UIMetadata;
            // Without data, the result carries only the accumulated metadata and no data services
            // run.
            return args.Data == null ? new UIOperationResult(args, args.UIMetadata, null) : this.GetUIMetadata(args.DataXPath, args);
        }

        public UIOperationResult GetUIMetadata(string dataXPathToSelectService, ExecuteUIOperationArgs args)
        {
            UIOperationResult result = new UIOperationResult(args, args.UIMetadata);
            _ = args.UIMetadata;
            this.serviceRegistry.Iterate(dataXPathToSelectService, delegate (Type type)
            {
                IUIMetadataService serviceInstance = this.GetServiceInstance(type);
                result.Add(serviceInstance.GetUIMetadata(args));
                // Feeds the metadata accumulated so far back into args, so the next service in the
                // iteration starts from it.
                args.UIMetadata = result.UIMetadata;
            });
            return result;
        }

        private IUIMetadataService GetServiceInstance(Type type)
        {
            lock (this.lockObj)
            {
                if (!this.servicesInstances.TryGetValue(type, out IUIMetadataService value) || value == null)
                {
                    value = (IUIMetadataService)this.serviceFactory.ConstructService(type);
                    this.servicesInstances.Add(type, value);
                }
                return value;
            }
        }

        /// <summary>
        /// Only the type is recorded; its instance is built on its first use.
        /// </summary>
        public void RegisterUIMetadataService<T>(IEnumerable<string> dataXPaths) where T : IUIMetadataService
        {
            this.serviceRegistry.Register(dataXPaths, typeof(T));
        }
    }
}
