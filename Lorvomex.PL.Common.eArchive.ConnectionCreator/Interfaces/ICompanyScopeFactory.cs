namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces
{
    public interface ICompanyScopeFactory
    {
        /// <summary>
        /// A new scope for each company; the caller disposes it.
        /// </summary>
        ICompanyScope CreateCompanyScope();
    }
}
