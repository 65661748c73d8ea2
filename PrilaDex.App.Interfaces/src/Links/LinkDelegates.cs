using PrilaDex.App.Interfaces.DTO;

namespace PrilaDex.App.Interfaces.Links
{
    /// <summary>
    /// Delegate for setting up link on control-client side.
    /// </summary>
    /// <param name="control">The control.</param>
    public delegate void SetClientLinkHandler(ILinkClientProxy control);

    /// <summary>
    /// Delegate for setting up link on control-server side.
    /// </summary>
    /// <param name="control">The control.</param>
    public delegate void SetServerLinkHandler(ILinkServerProxy control);

    /// <summary>
    /// Delegate for sending data service to client.
    /// </summary>
    /// <param name="data">The data.</param>
    public delegate void PushLinkDataHandler(UseLinkData data);

    /// <summary>
    /// Delegate for closing link on control-client side.
    /// </summary>
    /// <param name="param">if set to <c>true</c> [param].</param>
    public delegate void CloseLinkHandler(bool param);

    /// <summary>
    /// Delegate for setting up use action on control-client side.
    /// </summary>
    /// <param name="action">The use action.</param>
    public delegate void SetUseActionHandler(System.Action<UseLinkData> action);

    /// <summary>
    /// Delegate for using the link on control-client side.
    /// </summary>
    /// <param name="data">The data.</param>
    public delegate void UseLinkHandler(UseLinkData data);
}
