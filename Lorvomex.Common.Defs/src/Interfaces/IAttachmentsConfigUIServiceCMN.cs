/*
 * Declares one parameterless call that shows the attachments configuration.
 */
namespace Lorvomex.Common.Defs.Interfaces
{
    public interface IAttachmentsConfigUIServiceCMN
    {
        void AttachmentsConfigShow();
    }
}
