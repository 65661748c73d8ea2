using DevExpress.Xpf.Editors;

namespace PrilaDex.Cyvetro.Handel.Core.Module
{
    /// <summary>
    /// The editors' texts; the program's own texts are not in the checkout, so the editors' defaults stand.
    /// </summary>
    public class CustomEditorLocalizer : EditorLocalizer
    {
    }
}
