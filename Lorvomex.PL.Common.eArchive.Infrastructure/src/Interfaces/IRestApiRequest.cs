/*
 * Describes a request by two query strings; TDTO appears in no member and only types the request.
 */
namespace Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces
{
    public interface IRestApiRequest<TDTO>
    {
        string Query { get; }
        string RequestQuery { get; }
    }
}
