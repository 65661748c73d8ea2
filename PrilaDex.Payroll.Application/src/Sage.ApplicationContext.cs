/*
 * Declares four help categories: events, periods, sets and reports.
 */
using Lorvomex.Common.Users;

namespace PrilaDex.Payroll.Application
{
    public enum HelpCategoryEnum
    {
        Events,
        Periods,
        Sets,
        Reports,
    }
}
