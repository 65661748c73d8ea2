/*
 * Names error codes, with a lowercase authorization member alongside UNAUTHORIZED and
 * EMPTY_RESPONSE.
 */
namespace Lorvomex.PL.Common.eArchive.Infrastructure.GraphQL.Models
{
    enum ErrorCode
    {
        UNAUTHORIZED,
        EMPTY_RESPONSE,
        authorization
    }
}
