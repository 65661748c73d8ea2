namespace PrilaDex.App.Interfaces.Enums
{
    /// <summary>
    /// What happens to a frame when its link is closed.
    /// </summary>
    public enum FrameClosingMode
    {
        Bury,
        Minimize,
        Close,
        Ignore
    }
}
