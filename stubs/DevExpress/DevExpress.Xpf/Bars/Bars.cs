// Stand-in for DevExpress.Xpf.Bars (DevExpress WPF menus and toolbars): the menu-customisation actions a grid view
// applies to its row-cell context menu.
namespace DevExpress.Xpf.Bars
{
    /// <summary>An action that changes a bar/menu (adds, removes or changes an item).</summary>
    public interface IBarManagerControllerAction
    {
        void Execute();
    }
}
