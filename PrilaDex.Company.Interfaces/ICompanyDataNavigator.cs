namespace PrilaDex.Company.Interfaces
{
    /// <summary>
    /// The company data source registered for navigating the company's data (the company data
    /// repository serves it); the code calls no member of it through this interface.
    /// </summary>
    public interface ICompanyDataNavigator
    {
    }
}
