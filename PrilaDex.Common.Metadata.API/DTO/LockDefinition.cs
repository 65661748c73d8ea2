namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A lock to be taken on a record of data.
    /// </summary>
    public class LockDefinition
    {
        public string DataXPath { get; set; }

        public int RecordId { get; set; }

        public int LockOwner { get; set; }

        public int LockType { get; set; }
    }
}
