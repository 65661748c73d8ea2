/*
 * Asks asynchronously whether a URL may be accessed under a given scope.
 */
using System.Net;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.Interfaces;

namespace Lorvomex.Authorization.Application.Interfaces
{
public interface IOpaService
{
    Task<bool> CanAccessAsync(string url, string scope);
}
}
