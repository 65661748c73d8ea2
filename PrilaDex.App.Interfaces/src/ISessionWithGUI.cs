namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Tells whether the session has a user interface; without one, nothing is shown to the
    /// user.
    /// </summary>
    public interface ISessionWithGUI
    {
        bool WithGUI { get; set; }
    }
}
