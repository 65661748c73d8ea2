namespace PrilaDex.Common.Metadata.API.Tools
{
    public static class DataNameHelper
    {
        /// <summary>
        /// The data name a data XPath starts with ("/Invoice[1]/Items" gives "Invoice"); a plain
        /// name is returned as it is.
        /// </summary>
        public static string GetValidDataName(string dataXPath)
        {
            if (string.IsNullOrEmpty(dataXPath))
                return dataXPath;

            var name = dataXPath.TrimStart('/');
            var separator = name.IndexOf('/');
            if (separator >= 0)
                name = name.Substring(0, separator);
            var index = name.IndexOf('[');
            if (index >= 0)
                name = name.Substring(0, index);
            return name;
        }
    }
}
