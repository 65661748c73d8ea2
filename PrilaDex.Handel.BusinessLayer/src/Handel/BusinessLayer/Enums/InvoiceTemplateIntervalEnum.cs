/*
 * Repeat intervals for invoice templates, numbered 1 to 5; 0 matches none.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum InvoiceTemplateIntervalEnum
    {
        MonthlySelectedDay = 1,
        MonthlyFirstDay,
        MonthlyLastDay,
        Weekly,
        Yearly
    }
}
