namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Content the host asks before it closes the frame.
    /// </summary>
    public interface IAskBeforeClose
    {
        /// <summary>
        /// False keeps the frame open.
        /// </summary>
        bool CanClose();
    }
}
