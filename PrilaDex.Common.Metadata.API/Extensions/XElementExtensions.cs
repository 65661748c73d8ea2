using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace PrilaDex.Common.Metadata.API.Extensions
{
    public static class XElementExtensions
    {
        /// <summary>
        /// The path of the element from the root of its tree; an element with siblings of the same
        /// name gets its 1-based position among them ("/Root/Items/Item[2]").
        /// </summary>
        public static string GetXPath(this XElement element)
        {
            if (element == null)
                return null;

            var parts = element.AncestorsAndSelf().Reverse().Select(e =>
            {
                var name = e.Name.LocalName;
                if (e.Parent == null)
                    return name;
                var sameNamed = e.Parent.Elements(e.Name).ToList();
                return sameNamed.Count > 1 ? name.MakeElementIndex(sameNamed.IndexOf(e) + 1) : name;
            });
            return XPathExtensions.Root + string.Join(XPathExtensions.Separator, parts);
        }

        /// <summary>
        /// The element at the (absolute) path in the tree of the given element.
        /// </summary>
        public static XElement GetElement(this XElement element, string xPath)
        {
            return string.IsNullOrEmpty(xPath) ? null : element?.XPathSelectElement(xPath);
        }
    }
}
