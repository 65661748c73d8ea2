/*
 * Extends company info with a settable list of visible module names.
 */
using System.Collections.Generic;

namespace PrilaDex.Administration.Interfaces
{
    public interface ICompanyInfoVisibleModulesExt : ICompanyInfo
    {
        IList<string> VisibleModules { get; set; }
    }
}
