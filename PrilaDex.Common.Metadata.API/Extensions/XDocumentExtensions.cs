using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.XPath;
using PrilaDex.Common.Metadata.API.Tools;

namespace PrilaDex.Common.Metadata.API.Extensions
{
    public static class XDocumentExtensions
    {
        /// <summary>
        /// The path of the first element of the document whose attribute has the value.
        /// </summary>
        public static string GetXPath(this XDocument document, string attributeValue, string attributeName = "Name")
        {
            return document?.Descendants()
                .FirstOrDefault(e => e.Attribute(attributeName)?.Value == attributeValue)
                .GetXPath();
        }

        public static XElement GetElement(this XDocument document, string xPath)
        {
            return document == null || string.IsNullOrEmpty(xPath) ? null : document.XPathSelectElement(xPath);
        }

        /// <summary>
        /// The element at the path ("/Root/A[2]/B"), made with the elements leading to it where they are missing (an
        /// index makes siblings up to it). Null when the document's root has another name than the path's first element.
        /// </summary>
        public static XElement CreateNodeFromXPath(this XDocument document, string xPath)
        {
            XElement current = null;
            foreach (var part in xPath.GetPathElements())
            {
                var name = part.RemoveElementIndex();
                var indexMatch = System.Text.RegularExpressions.Regex.Match(part, @"\[(\d+)\]$");
                var index = indexMatch.Success ? int.Parse(indexMatch.Groups[1].Value) : 1;

                if (current == null)
                {
                    if (document.Root == null)
                        document.Add(new XElement(name));
                    else if (document.Root.Name.LocalName != name)
                        return null;
                    current = document.Root;
                    continue;
                }

                var siblings = current.Elements(name).ToList();
                while (siblings.Count < index)
                {
                    var added = new XElement(name);
                    current.Add(added);
                    siblings.Add(added);
                }
                current = siblings[index - 1];
            }
            return current;
        }

        /// <summary>
        /// The element at the path read into a new T: each attribute sets the property of its name
        /// (converted from XML text), each child element the property of its name (a list property
        /// from the child's own children). Gives the element's name and its 1-based position among
        /// its same-named siblings; null when there is no element at the path.
        /// </summary>
        public static T GetObject<T>(this XDocument document, string xPath, out string name, out int index) where T : class, new()
        {
            name = null;
            index = 0;

            var element = document.GetElement(xPath);
            if (element == null)
                return null;

            name = element.Name.LocalName;
            index = element.Parent == null ? 1 : element.Parent.Elements(element.Name).ToList().IndexOf(element) + 1;
            return (T)ReadObject(element, typeof(T));
        }

        private static object ReadObject(XElement element, Type type)
        {
            var result = Activator.CreateInstance(type);

            foreach (var attribute in element.Attributes())
            {
                var property = GetWritableProperty(type, attribute.Name.LocalName);
                if (property != null && IsSimple(property.PropertyType))
                    property.SetValue(result, XmlConverter.ToType(attribute.Value, property.PropertyType));
            }

            foreach (var child in element.Elements())
            {
                var property = GetWritableProperty(type, child.Name.LocalName);
                if (property != null)
                    property.SetValue(result, ReadValue(child, property.PropertyType));
            }

            return result;
        }

        private static object ReadValue(XElement element, Type type)
        {
            if (IsSimple(type))
                return XmlConverter.ToType(element.Value, type);

            var itemType = type.IsArray ? type.GetElementType()
                : type.IsGenericType && typeof(IEnumerable).IsAssignableFrom(type) ? type.GetGenericArguments()[0]
                : null;

            if (itemType == null)
                return ReadObject(element, type);

            var items = element.Elements().Select(e => ReadValue(e, itemType)).ToList();
            if (type.IsArray)
            {
                var array = Array.CreateInstance(itemType, items.Count);
                for (var i = 0; i < items.Count; i++)
                    array.SetValue(items[i], i);
                return array;
            }

            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
            foreach (var item in items)
                list.Add(item);
            return list;
        }

        private static PropertyInfo GetWritableProperty(Type type, string name)
        {
            var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            return property != null && property.CanWrite ? property : null;
        }

        private static bool IsSimple(Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            return underlying.IsPrimitive || underlying.IsEnum || underlying == typeof(string) || underlying == typeof(decimal)
                || underlying == typeof(DateTime) || underlying == typeof(TimeSpan) || underlying == typeof(Guid) || underlying == typeof(object);
        }
    }
}
