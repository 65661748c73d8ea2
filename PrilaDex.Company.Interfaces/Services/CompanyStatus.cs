namespace PrilaDex.Company.Interfaces.Services
{
    /// <summary>
    /// State of a company database on the company list.
    /// </summary>
    public enum CompanyStatus
    {
        Active,
        BadVersion,
        IncompatibleVersion
    }
}
