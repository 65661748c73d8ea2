/*
 * Keeps one link proxy and one callback. Client_SetLink ends the current proxy's link before
 * storing a new one, Client_UseLink passes data to the callback, and Client_CloseLink clears both.
 */
using System;
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Links;

namespace PrilaDex.Common.Metadata.Module
{
    public class LinkClient : ILinkClient
    {
        private ILinkClientProxy control_;
        public ILinkClientProxy ClientLink {
            get { return this.control_; }
            set { this.control_ = value; }
        }

        public System.Action<UseLinkData> UseLinkAction { get; set; }

        public void Client_SetUseAction(System.Action<UseLinkData> action)
        {
            UseLinkAction = action;
        }

        public void Client_SetLink(ILinkClientProxy control)
        {
            // Ends the old proxy's link first so it is not left open once replaced; this does
            // nothing when no proxy is set.
            Client_EndLink();
            ClientLink = control;
        }

        public void Client_CloseLink(bool activateFrame)
        {
            UseLinkAction = null;
            ClientLink = null;
        }

        public void Client_UseLink(UseLinkData data)
        {
            // Does nothing when no action is set, including after Client_CloseLink.
            UseLinkAction?.Invoke( data );
        }

        private void Client_EndLink()
        {
            ClientLink?.EndLink(true);
        }
    }
}
