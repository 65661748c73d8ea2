using PrilaDex.App.Interfaces.DTO;

namespace PrilaDex.App.Interfaces.Links
{
    /// <summary>
    /// Interface for link client (link server consumer).
    /// </summary>
    public interface ILinkClient
    {
        /// <summary>
        /// Setups link on client-side.
        /// </summary>
        /// <param name="control">The control.</param>
        void Client_SetLink(ILinkClientProxy control);

        /// <summary>
        /// Closing the link on client side.
        /// </summary>
        /// <param name="activateFrame">if set to <c>true</c> [activate frame].</param>
        void Client_CloseLink(bool activateFrame);

        /// <summary>
        /// Use the link on client side.
        /// </summary>
        /// <param name="data">The data.</param>
        void Client_UseLink(UseLinkData data);

        /// <summary>
        /// Sets the using action on client-side.
        /// </summary>
        /// <param name="action">use action.</param>
        void Client_SetUseAction(System.Action<UseLinkData> action);
    }
}
