namespace Lorvomex.MultiCompanyActions.Interfaces.LoginDetails
{
    /// <summary>
    /// The program user's login to the company, shared by every database of a run.
    /// </summary>
    public interface ICompanyLoginDetails : ILoginDetails
    {
    }
}
