using System.ComponentModel;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Enums
{
    /// <summary>
    /// Gap: the sending status of a document DrasaBex.13 records for an invoice the cloud gave no data
    /// for (the description is the status text).
    /// </summary>
    public enum DocumentStatus
    {
        [Description("Niewysłany")]
        NotSent
    }
}
