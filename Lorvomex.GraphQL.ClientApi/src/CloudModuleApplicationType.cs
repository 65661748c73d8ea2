/*
 * Four application kinds, numbered 0 to 3 in declaration order.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum CloudModuleApplicationType
    {
        LORVOMEX_HANDEL,
        LORVOMEX_SRODKI_TRWALE,
        LORVOMEX_FINANSE_I_KSIEGOWOSC,
        LORVOMEX_REPOZYTORIUM_DOKUMENTOW
    }
}
