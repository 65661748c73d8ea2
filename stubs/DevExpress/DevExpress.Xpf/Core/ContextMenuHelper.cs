// Stand-in for DevExpress.Xpf.Core's context menu helper service (IContextMenuHelper, ContextMenuHelper): the
// application registers DevExpress's own implementation in its container (DevExpress asks not to derive from it).
// Nothing in the project calls a member, so the stand-in has none.
namespace DevExpress.Xpf.Core
{
    public interface IContextMenuHelper
    {
    }

    public class ContextMenuHelper : IContextMenuHelper
    {
    }
}
