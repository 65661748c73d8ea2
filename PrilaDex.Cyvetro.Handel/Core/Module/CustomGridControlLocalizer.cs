using DevExpress.Utils.Localization;
using DevExpress.Xpf.Grid;

namespace PrilaDex.Cyvetro.Handel.Core.Module
{
    /// <summary>
    /// The grid's texts; the program's own texts are not in the checkout, so the grid's defaults stand.
    /// </summary>
    public class CustomGridControlLocalizer : XtraLocalizer<GridControlStringId>
    {
    }
}
