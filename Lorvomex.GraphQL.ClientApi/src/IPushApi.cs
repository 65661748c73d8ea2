/*
 * Declares enums for the invoice group, purchase or sales, and the invoice kind; UNDEFINED is
 * value 0 in both.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum InvoiceTypeGroupEnum
    {
        UNDEFINED,
        PURCHASE,
        SALES
    }

    public enum InvoiceTypeEnum
    {
        UNDEFINED,
        VAT,
        KOR,
        ZAL,
        ROZ,
        UPR,
        KOR_ZAL,
        KOR_ROZ,
    }
}
