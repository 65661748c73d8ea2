// Stand-in for DevExpress.Xpf.Editors.InplaceEditorBase (DevExpress WPF editors): the base of the grid's in-place
// editors; only its application-wide setting whether an in-place editor closes when it loses the keyboard focus.
namespace DevExpress.Xpf.Editors
{
    public abstract class InplaceEditorBase : System.Windows.Controls.Control
    {
        public static bool CloseEditorOnLostKeyboardFocus { get; set; }
    }
}
