using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.App.Interfaces.Links
{
    /// <summary>
    /// Interface for link server.
    /// </summary>
    public interface ILinkServer
    {
        /// <summary>
        /// Setups the link on server side.
        /// </summary>
        /// <param name="control">The control.</param>
        void Server_SetLink(ILinkServerProxy control);

        /// <summary>
        /// Close the link on server side.
        /// </summary>
        /// <param name="closeFrame">if set to <c>true</c> [close frame].</param>
        void Server_CloseLink(bool closeFrame);

        /// <summary>
        /// Pushes the link data to server (linkd serve client).
        /// </summary>
        /// <param name="data">The data.</param>
        void Server_PushData(UseLinkData data);

        /// <summary>
        /// Gets or sets the link client closing mode.
        /// </summary>
        /// <value>The closing mode.</value>
        FrameClosingMode Server_ClosingMode { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is connected with client.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        bool Server_Connected { get; }

        /// <summary>
        /// Pushes the no data.
        /// </summary>
        void Server_PushData();
    }
}
