namespace PrilaDex.App.Interfaces.Navigation
{
    /// <summary>
    /// Interface for delivering the main window handle.
    /// </summary>
    public interface IMainWindowHandleProvider
    {
        /// <summary>
        /// Gets the main window handle.
        /// </summary>
        /// <returns>Main window handle.</returns>
        System.IntPtr GetMainWindowHandle();
    }
}
