/*
 * Attachment sending choice, where Default at 0 stands apart from the explicit DontSend and Send.
 */
namespace PrilaDex.HandelBusinessLayer.Enums
{
    public enum AttachmentSendType
    {
        Default = 0,
        DontSend = 1,
        Send = 2
    }
}
