/*
 * States of a scheduled invoice document; Draft is 0, the default.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum SchedulerInvoiceDocStateEnum
    {
        Draft = 0,
        Issued = 1,
        Buffer = 2
    }
}
