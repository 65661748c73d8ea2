/*
 * Records a conversion run: Execute calls the base step, discards its report, stamps the stop time
 * from the date-time provider and returns a fresh report from GetReport.
 */
using Lorvomex.MultiCompanyActions.Business.StaticStrings;
using Lorvomex.MultiCompanyActions.Enums.Actions;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Providers;


namespace Lorvomex.MultiCompanyActions.Business.Actions.Database
{
    public sealed class DatabaseConversionAction : CompanyActionBase
    {
        public DatabaseConversionAction(IDateTimeProvider dateTimeProvider)
            : base(dateTimeProvider)
        {
            ActionName = ActionNames.DatabaseConversion;
            _description = ActionDescriptions.DatabaseConversion;
        }

        public override IActionReport Execute()
        {
            // Unlike the backup action, this ignores the base result, so a report is built even
            // when base.Execute returned one.
            base.Execute();
            _actionStopTime = _dateTimeProvider.Now();

            return GetReport();
        }
    }
}
