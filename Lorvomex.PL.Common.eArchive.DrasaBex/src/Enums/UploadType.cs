using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Enums
{
    /// <summary>
    /// How an upload group of DrasaBex.SendToEArchive sends its invoices. The code begins the names of the
    /// multipart parts of the uploads.
    /// </summary>
    public enum UploadType
    {
        /// <summary>
        /// The documents, each with the PDF of the invoice.
        /// </summary>
        [Code("file")]
        ByDocument,

        /// <summary>
        /// An invoice known by the hash of its file.
        /// </summary>
        [Code("fileHash")]
        ByFileHash
    }
}
