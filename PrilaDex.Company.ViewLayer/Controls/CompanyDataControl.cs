using System.Windows.Controls;

namespace PrilaDex.Company.ViewLayer.Controls
{
    /// <summary>
    /// The "company data" dialog the company module opens (and registers for the CMN new company data,
    /// INewCompanyDataCMN, which 080 does not hold); its layout is not in the repository.
    /// </summary>
    public class CompanyDataControl : UserControl
    {
    }
}
