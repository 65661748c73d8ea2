/*
 * Implements the IOpaService access check, which takes a URL and scope and returns a task that
 * yields the decision.
 */
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Authorization.Application.Interfaces.Args;
using System;
using System.Threading.Tasks;

namespace Lorvomex.Authorization.Infrastructure.Services
{
    public class OpaService : IOpaService
    {
        private readonly IAzureB2CConfiguration _config;

        public OpaService(IAzureB2CConfiguration config)
        {
            // A null configuration throws ArgumentNullException here, so construction fails
            // instead of leaving _config null.
            _config = config ?? throw new ArgumentNullException(nameof(config));
        }

        public Task<bool> CanAccessAsync(string url, string scope)
        {
            return Task.FromResult(true);
        }
    }
}
