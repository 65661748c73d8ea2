namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A validation or operation message about one data field (XPath; empty for the whole data).
    /// Two messages are equal when their text, severity and path are.
    /// </summary>
    public class DataFieldMessage
    {
        public DataFieldMessage()
        {
        }

        public DataFieldMessage(string message, string xPath, MessageSeverity severity)
        {
            Message = message;
            XPath = xPath;
            Severity = severity;
        }

        public string Message { get; set; }

        public string XPath { get; set; }

        public MessageSeverity Severity { get; set; }

        public override bool Equals(object obj)
        {
            return obj is DataFieldMessage other
                && other.Message == Message
                && other.XPath == XPath
                && other.Severity == Severity;
        }

        public override int GetHashCode()
        {
            return ((Message?.GetHashCode() ?? 0) * 397 ^ (XPath?.GetHashCode() ?? 0)) * 397 ^ (int)Severity;
        }

        public override string ToString()
        {
            return Message;
        }
    }
}
