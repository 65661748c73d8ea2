using Lorvomex.MultiCompanyActions.References.CompanyScope.Interfaces;

namespace Lorvomex.MultiCompanyActions.References.Interfaces
{
    public interface ICompanyScopeFactory
    {
        /// <summary>
        /// A new scope for each company run; the caller disposes it.
        /// </summary>
        ICompanyScope CreateCompanyScope();
    }
}
