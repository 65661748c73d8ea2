/*
 * How an invoice template sets the sale date; values run 1 to 3.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum InvoiceTemplateSaleDateTypeEnum
    {
        IssueDate = 1,
        LastDayOfPrevMonth,
        Other
    }
}
