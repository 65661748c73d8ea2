namespace PrilaDex.Handel.Interfaces.HmfInterop
{
    /// <summary>
    /// A settings page shown in the native program's settings window. OnCloseSettings runs when
    /// the window closes the page; the page may save its changes there (after asking the user)
    /// and answers whether it may be closed.
    /// </summary>
    public interface IHmfSettings
    {
        bool OnCloseSettings();
    }
}
