using System.Windows.Controls;
using Lorvomex.Common.Subjects.Interfaces;

namespace PrilaDex.Company.ViewLayer.Controls
{
    /// <summary>
    /// The "company data" dialog the company module opens (and registers for the CMN new company data,
    /// INewCompanyDataCMN); its layout is not in the repository.
    /// </summary>
    public class CompanyDataControl : UserControl, INewCompanyDataCMN
    {
    }
}
