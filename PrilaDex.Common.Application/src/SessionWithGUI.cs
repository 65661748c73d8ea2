using PrilaDex.App.Interfaces;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// Whether the session shows a user interface; a session has one until told otherwise.
    /// </summary>
    public class SessionWithGUI : ISessionWithGUI
    {
        public bool WithGUI { get; set; } = true;
    }
}
