namespace PrilaDex.Common.Metadata.ApplicationLayer.DTO
{
    /// <summary>
    /// A parameter a UI node names (e.g. the modifier parameters of a layout manager: the form
    /// fields whose values a saved layout carries), by the XPath of its data.
    /// </summary>
    public class Parameter
    {
        public string Name { get; set; }

        public string DataXPath { get; set; }

        /// <summary>
        /// The type of its value (a type name Type.GetType reads).
        /// </summary>
        public string DataType { get; set; }
    }
}
