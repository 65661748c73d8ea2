using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Enums
{
    /// <summary>
    /// The sending status of a document DrasaBex.SendToEArchive records for an invoice the cloud gave no data
    /// for (the description is the status text).
    /// </summary>
    public enum DocumentStatus
    {
        [Description("Niewysłany")]
        NotSent
    }
}
