namespace Lorvomex.MultiCompanyActions.Enums.Actions
{
    /// <summary>
    /// How a company set reacts to a failed login: SkipFaulty asks for new credentials and skips
    /// the company when the prompt is cancelled; AllCompanies only records the error.
    /// </summary>
    public enum BulkStrategy
    {
        AllCompanies,
        SkipFaulty
    }
}
