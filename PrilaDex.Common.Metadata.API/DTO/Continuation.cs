using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// An operation to run next, which an operation hands back under the result value "Continuation": the view
    /// runs it on the item of DataXPath once the result has no error (opening a link of LinkType when given).
    /// </summary>
    public class Continuation
    {
        public string DataXPath { get; set; }

        public string OperationName { get; set; }

        public string[] Tags { get; set; }

        public LinkType? LinkType { get; set; }
    }
}
