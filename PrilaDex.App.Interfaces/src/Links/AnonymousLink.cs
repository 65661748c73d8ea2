/*
 * Adapts any object to both link roles. The constructor binds the object's ILinkClient and
 * ILinkServer methods, if it implements them, to private events, and each public Client_ or
 * Server_ call raises the matching event. A role the object lacks leaves its events empty, so
 * those calls do nothing. The wrapper counts server connections itself and holds its own closing
 * mode. Dispose clears every event, which drops the delegates that reference the wrapped object.
 */
using System;
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.App.Interfaces.Links
{
    public sealed class AnonymousLink : ILinkClient, ILinkServer, IDisposable
    {
        event CloseLinkHandler client_CloseLink;
        event SetClientLinkHandler client_SetLink;
        event SetUseActionHandler client_SetUseAction;
        event UseLinkHandler client_UseLink;

        public void Client_CloseLink(bool activateFrame)
        {
            client_CloseLink?.Invoke(activateFrame);
        }

        public void Client_SetLink(ILinkClientProxy control)
        {
            client_SetLink?.Invoke(control);
        }

        public void Client_SetUseAction(Action<UseLinkData> action)
        {
            client_SetUseAction?.Invoke(action);
        }

        public void Client_UseLink(UseLinkData data)
        {
            client_UseLink?.Invoke(data);
        }

        event SetServerLinkHandler server_SetLink;
        event CloseLinkHandler server_CloseLink;
        event PushLinkDataHandler server_PushData;

        /// <summary>
        /// Stored only on this wrapper; it is not passed to the wrapped object.
        /// </summary>
        public FrameClosingMode Server_ClosingMode { get; set; } = FrameClosingMode.Close;

        /// <summary>
        /// Counts non-null Server_SetLink calls minus Server_CloseLink calls, never below zero: two
        /// SetLink calls and one CloseLink leave 1, so Server_Connected stays true.
        /// </summary>
        int serverConnections = 0;

        public bool Server_Connected => 0 < serverConnections;

        public void Server_SetLink(ILinkServerProxy control)
        {
            if (control == null)
                return;

            serverConnections++;
            server_SetLink?.Invoke(control);
        }

        public void Server_CloseLink(bool closeFrame)
        {
            if (0 < serverConnections)
                serverConnections--;
            // Forwarded even when the count was already zero.
            server_CloseLink?.Invoke(closeFrame);
        }

        public void Server_PushData(UseLinkData data)
        {
            // A null payload is replaced by a fresh UseLinkData in Add mode, the same as the
            // parameterless overload sends.
            if (data == null)
                Server_PushData();
            else
                server_PushData?.Invoke(data);
        }

        public void Server_PushData()
        {
            server_PushData?.Invoke(new UseLinkData() { Mode = UseLinkMode.Add });
        }

        public AnonymousLink(object obj)
        {
            if (obj is ILinkClient client_)
            {
                client_CloseLink += client_.Client_CloseLink;
                client_SetLink += client_.Client_SetLink;
                client_SetUseAction += client_.Client_SetUseAction;
                client_UseLink += client_.Client_UseLink;
            }

            if (obj is ILinkServer server)
            {
                server_SetLink += server.Server_SetLink;
                server_CloseLink += server.Server_CloseLink;
                server_PushData += server.Server_PushData;
            }
        }

        #region IDispose

        bool disposedValue;

        void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // After this every Client_ and Server_ call is a no-op, while the connection
                    // count and closing mode keep their values.
                    client_CloseLink = null;
                    client_SetLink = null;
                    client_SetUseAction = null;
                    client_UseLink = null;

                    server_SetLink = null;
                    server_CloseLink = null;
                    server_PushData = null;
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
