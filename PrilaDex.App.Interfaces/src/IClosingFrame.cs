namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Content told that the frame hosting it is closing (the frame closes or the host switches
    /// to another panel), so it can release what it holds.
    /// </summary>
    public interface IClosingFrame
    {
        void ClosingFrame();
    }
}
