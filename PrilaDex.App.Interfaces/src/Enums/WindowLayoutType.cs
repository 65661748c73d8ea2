/*
 * Window layouts numbered 0 to 34, each value used exactly once. Declaration order differs from
 * numeric order, so stored or compared values must follow the explicit numbers, not member
 * positions.
 */
namespace PrilaDex.App.Interfaces.Enums
{
    public enum WindowLayoutType
    {
        /// <summary>
        /// Simple and Standard take the implicit values 0 and 1, and every later member sets its
        /// value explicitly.
        /// </summary>
        Simple,
        Standard,
        StandardNoResize = 10,
        SimpleNoResize = 2,
        SimpleNoResizeDontShowInTaskbar = 11,
        SimpleNoResizeShowInTaskbar = 8,
        SimpleNoBorder = 3,
        SimpleNoBorderDraggable = 4,
        SimpleNoBorderDraggableShowInTaskbar = 9,
        SimpleStyles = 5,
        StandardStyles = 6,
        SimpleNoResizeStyles = 7,
        /// <summary>
        /// Shown as a tab in the main window's panel, not in a window of its own.
        /// </summary>
        TabPanel = 12,
        ShellHolder = 13,
        Default = 14,
        Dialog = 15,
        NarrowDialog = 16,
        FitToContent = 17,
        MetroFrame = 18,
        Chat = 19,
        ContentPage = 20,
        ContentSmallPage = 21,
        Maximized = 22,
        None = 23,
        None_Styles = 24,
        OnlyBottomButtons = 25,
        Simple_NonResizeble = 26,
        Simple_Styles = 27,
        Small = 28,
        UserControl = 29,
        Window = 30,
        Window_NoBorder = 31,
        Window_NoBorder_TransparentHeader = 32,
        Window_Styles = 33,
        Window_Transparent = 34
    }
}
