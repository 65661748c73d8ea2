using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Enums;
using System;

namespace PrilaDex.App.Interfaces.Links
{
    /// <summary>
    /// Provides link server interface.
    /// </summary>
    public interface ILinkServerProxy
    {
        /// <summary>
        /// Setups the server <see cref="ILinkServer"/>.
        /// </summary>
        /// <param name="server">The server.</param>
        void SetLink(ILinkServer server);

        /// <summary>
        /// Uses the link supplied by data.
        /// </summary>
        /// <param name="data">The data.</param>
        void UseLink(UseLinkData data);

        /// <summary>
        /// Ends the link action.
        /// </summary>
        /// <param name="closing">if set to <c>true</c>  the proxy obejct is during closing procedure.</param>
        void EndLink(bool closing);

        /// <summary>
        /// Gets the type of the link.
        /// </summary>
        /// <returns>Type of the link.</returns>
        LinkType GetLinkType();

        /// <summary>
        /// Identifies this link instance.
        /// </summary>
        Guid GetLinkId();
        /// <summary>
        /// Filter criteria this link applies to the server list.
        /// </summary>
        LinkFilterCriteria GetFilterCriteria();
    }
}
