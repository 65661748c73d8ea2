namespace Lorvomex.MultiCompanyActions.Enums.Actions.Reports
{
    /// <summary>
    /// Outcome of one action or of one company's whole set.
    /// </summary>
    public enum CompanyActionStatus
    {
        Success,
        Error,
        SkipedByUser,
        SkipedBySystem
    }
}
