/*
 * An interface with no members; implementers owe it nothing at all.
 */
namespace PrilaDex.Handel.Interfaces.Services.KSeF
{
    public interface IFileHubSendAttachmentsServiceWithGui
    {
    }
}
