using System.Windows.Controls;

namespace PrilaDex.Company.ViewLayer.Controls
{
    /// <summary>
    /// The view the company module registers for adding a range of company data; its layout is not in the repository.
    /// </summary>
    public class CompanyAddRangeView : UserControl
    {
    }
}
