namespace PrilaDex.Common.Metadata.API.Events
{
    /// <summary>
    /// Published in the process when a data operation saved a record: the data, the record id and
    /// the operation ("Create", "Update", "Delete").
    /// </summary>
    public class DataChangeInfo
    {
        public DataChangeInfo(string dataXPath, int id, string changeType)
        {
            DataXPath = dataXPath;
            Id = id;
            ChangeType = changeType;
        }

        public string DataXPath { get; }

        public int Id { get; }

        public string ChangeType { get; }
    }
}
