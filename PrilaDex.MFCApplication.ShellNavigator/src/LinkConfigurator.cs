using System;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.App.Interfaces.Links;

namespace PrilaDex.MFCApplication.ShellNavigator
{
    /// <summary>
    /// Links a .NET client (ILinkClient) to the server view it opened: both get one link object,
    /// the server's use of a record goes to the client's use action and the client, and ending the
    /// link on either side closes it on both. A client that is a window of the native host
    /// (ILinkClientWrapper) is linked by the host, not here.
    /// </summary>
    public class LinkConfigurator : ILinkConfigurator
    {
        private class Link : ILinkClientProxy, ILinkServerProxy
        {
            private readonly Guid linkId = Guid.NewGuid();
            private readonly LinkType linkType;
            private readonly ILinkClient client;
            private ILinkServer server;
            private readonly Action<UseLinkData> action;
            private bool ended;

            public Link(ILinkClient client, ILinkServer server, LinkType linkType, Action<UseLinkData> action)
            {
                this.client = client;
                this.server = server;
                this.linkType = linkType;
                this.action = action;
            }

            public void SetLink(ILinkServer server)
            {
                this.server = server;
            }

            public void UseLink(UseLinkData data)
            {
                action?.Invoke(data);
                client.Client_UseLink(data);
            }

            public void EndLink(bool closing)
            {
                if (ended)
                    return;
                ended = true;
                client.Client_CloseLink(closing);
                server?.Server_CloseLink(closing);
            }

            public LinkType GetLinkType() => linkType;

            public Guid GetLinkId() => linkId;

            public LinkFilterCriteria GetFilterCriteria() => null;
        }

        public void SetupLink(object client, ILinkServer server, string baseName, int nType, Action<UseLinkData> action)
        {
            if (!(client is ILinkClient linkClient))
                throw new NotSupportedException("Powiązanie z oknem programu głównego zakłada program główny.");

            var link = new Link(linkClient, server, (LinkType)nType, action);
            linkClient.Client_SetUseAction(action);
            linkClient.Client_SetLink(link);
            server?.Server_SetLink(link);
        }
    }
}
