using DevExpress.Utils.Localization;
using DevExpress.Xpf.Reports.UserDesigner.Localization;

namespace PrilaDex.Cyvetro.Handel.Core.Module
{
    /// <summary>
    /// The report designer's texts; the program's own texts are not in the checkout, so the designer's
    /// defaults stand.
    /// </summary>
    public class CustomReportDesignerLocalizer : XtraLocalizer<ReportDesignerStringId>
    {
    }
}
