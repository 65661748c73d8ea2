using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Pasek narzędzi Daltedor (ToolStrip).
    /// </summary>
    [ToolboxItem(true)]
    public class DaltedorToolStrip : ToolStrip
    {
    }

    /// <summary>
    /// Rozdzielacz Daltedor (Splitter).
    /// </summary>
    [ToolboxItem(true)]
    public class DaltedorSplitter : Splitter
    {
    }

    /// <summary>
    /// Podpowiedzi Daltedor (kontroler podpowiedzi DevExpress).
    /// </summary>
    public class DaltedorToolTip : ToolTipController
    {
    }

    /// <summary>
    /// Węzeł drzewa Daltedor.
    /// </summary>
    public class DaltedorTreeNode : TreeNode
    {
    }

    /// <summary>
    /// Pole daty Daltedor.
    /// </summary>
    [ToolboxItem(true)]
    public class DaltedorDateTimePicker : DateTimePicker
    {
    }

    /// <summary>
    /// Ramka grupy Daltedor (GroupControl).
    /// </summary>
    [ToolboxItem(true)]
    public class DaltedorGroupControl : GroupControl
    {
    }
}
