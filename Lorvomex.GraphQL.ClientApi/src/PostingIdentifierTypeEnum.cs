/*
 * Kind of identifier on a posting, NIP, PESEL or REGON, with UNDEFINED at 0.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum PostingIdentifierTypeEnum
    {
        UNDEFINED,
        NIP,
        PESEL,
        REGON,
    }
}
