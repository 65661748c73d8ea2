namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// A record of a server-mode list (read page by page from the server): its id.
    /// </summary>
    public interface IServerModeRecord
    {
        int Id { get; }
    }
}
