using PrilaDex.App.Interfaces.Enums;
using System;

namespace PrilaDex.App.Interfaces.Links
{
    /// <summary>
    /// Interface for proxy for <see cref="ILinkClient"/> interface.
    /// </summary>
    public interface ILinkClientProxy
    {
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
    }
}
