/*
 * Names how a popup form opens: an ordinary window or a modal dialog.
 */
namespace PrilaDex.Common.Metadata.API.Enums
{
    public enum WindowType
    {
        Window,
        ModalDialog,
    }
}
