namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// State of the application as to the user's session.
    /// </summary>
    public enum AppStates
    {
        UserLoggedOff,
        UserLoggedOn
    }
}
