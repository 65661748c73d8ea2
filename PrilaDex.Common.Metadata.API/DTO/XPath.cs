namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// Which tree a path points into: the data XML, the UI metadata, or the interface (form) items.
    /// </summary>
    public enum XPathType
    {
        Data,
        Ui,
        UI = Ui,
        Interface,
        REAL,
        Complete,
    }

    /// <summary>
    /// A path with the tree it belongs to. Converts to its path string where a string is expected.
    /// </summary>
    public class XPath
    {
        public XPath(XPathType type)
        {
            Type = type;
        }

        public XPath(string path, XPathType type)
        {
            Path = path;
            Type = type;
        }

        public static XPath Empty
        {
            get { return new XPath(string.Empty, XPathType.Data); }
        }

        public string Path { get; set; }

        public XPathType Type { get; set; }

        public static bool IsNullOrEmpty(XPath xPath)
        {
            return xPath == null || string.IsNullOrEmpty(xPath.Path);
        }

        public static implicit operator string(XPath xPath)
        {
            return xPath?.Path;
        }

        /// <summary>
        /// A path given as text is a data path.
        /// </summary>
        public static implicit operator XPath(string path)
        {
            return path == null ? null : new XPath(path, XPathType.Data);
        }

        /// <summary>
        /// The path without its last element.
        /// </summary>
        public string ParentPath => PrilaDex.Common.Metadata.API.Extensions.XPathExtensions.Parent(Path);

        public override string ToString()
        {
            return Path;
        }
    }
}
