// Stand-in for DevExpress: DevExpress.Xpf.Editors.EditorLocalizer, the localizer of the WPF editors' texts
// (EditorLocalizer.Active replaces them application-wide).
using DevExpress.Utils.Localization;

namespace DevExpress.Xpf.Editors
{
    public enum EditorStringId
    {
    }

    public class EditorLocalizer : XtraLocalizer<EditorStringId>
    {
    }
}
