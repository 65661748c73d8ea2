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
        Ignore,
        // Modes the views set on their link server: closed only when the view allows it (Sensitive), free to
        // close, hidden, kept as the one tab page of a pooled view, or only its window closed.
        Sensitive,
        Free,
        Hide,
        SingleTabPage,
        CloseWindowOnly
    }
}
