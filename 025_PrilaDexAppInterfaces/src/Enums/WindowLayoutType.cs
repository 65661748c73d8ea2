namespace PrilaDex.App.Interfaces.Enums
{
    /// <summary>
    /// Values are set explicitly and out of declaration order, so stored numbers keep their
    /// meaning; Simple is 0 and Standard is 1.
    /// </summary>
    public enum WindowLayoutType
    {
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
        /// <summary>
        /// A window that only hosts a small user control (the grid layout save dialog).
        /// </summary>
        UserControl = 18,
        /// <summary>
        /// A resizable window holding a page of content (the attachment list).
        /// </summary>
        ContentPage = 19
    }
}
