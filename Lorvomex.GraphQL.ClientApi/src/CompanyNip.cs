/*
 * The enum values are 0 and 1, not the digits inside the member names.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum CompanyNip
    {
        NIP5665750476,
        NIP5291529899
    }
}
