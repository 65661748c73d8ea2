/*
 * Message text plus the display text and target URI of a hyperlink.
 */
namespace PrilaDex.Common.Interfaces
{
    public class MessageWithHyperLink
    {
        public string Message { get; set; }
        public string HyperLinkText { get; set; }
        public string HyperLinkUri { get; set; }
    }
}
