using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.App.Interfaces.Links
{
    /// <summary>
    /// How a link between a client and the server of a view is set up: its kind, how the server
    /// serves the client, and whether the server's view is modal. Where a link is set up by its type
    /// number (ILinkConfigurator.SetupLink's nType) the options stand for the number of their link
    /// type.
    /// </summary>
    public class LinkSetupOptions
    {
        public LinkSetupOptions(LinkType linkType, LinkServerMode serverMode, bool modalForServer)
        {
            LinkType = linkType;
            ServerMode = serverMode;
            ModalForServer = modalForServer;
        }

        public LinkType LinkType { get; }

        public LinkServerMode ServerMode { get; }

        public bool ModalForServer { get; }

        public static implicit operator int(LinkSetupOptions options)
        {
            return (int)options.LinkType;
        }
    }
}
