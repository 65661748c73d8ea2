using System;

namespace PrilaDex.Common.Metadata.API.Services
{
    public static class ServiceFactoryExtensions
    {
        /// <summary>
        /// The service registered under the name, or null when the container cannot give one (none registered).
        /// </summary>
        public static T TryResolve<T>(this IServiceFactory serviceFactory, string name) where T : class
        {
            try
            {
                return serviceFactory.ConstructService(typeof(T), name) as T;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
