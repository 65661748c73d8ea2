using System.Collections.Generic;
using PrilaDex.Handel.BusinessLayer.DTO;

namespace PrilaDex.Handel.Interfaces.Views
{
    /// <summary>
    /// Lets the user choose which document attachments are sent, whether the link is locked with a
    /// PIN and for how many days it stays valid.
    /// </summary>
    public interface IAttachmentsListViewer
    {
        /// <summary>
        /// Shows the attachment list; on confirmation the arguments hold the user's choices and the
        /// result is true, on cancel they are left as they were.
        /// </summary>
        bool ShowAttachmentsListDlg(ref List<AttachmentsListDTO> attachments, ref bool pinLock, ref int linkExpirationDays);
    }
}
