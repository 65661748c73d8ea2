using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace PrilaDex.Common.Metadata.API.Extensions
{
    /// <summary>
    /// Helpers for the slash-separated paths of data and UI metadata ("/Root/Item[2]/Field"). An
    /// element index is 1-based, as in XPath.
    /// </summary>
    public static class XPathExtensions
    {
        public const string Root = "/";

        public const string Separator = "/";

        private static readonly Regex IndexRegex = new Regex(@"\[\d+\]");
        private static readonly Regex LastIndexRegex = new Regex(@"\[(\d+)\]$");

        /// <summary>
        /// Joins the parts with the separator; parts that are arrays are joined part by part,
        /// empty parts are left out, and no part gets two separators between it and the next.
        /// </summary>
        public static string Join(this object first, params object[] rest)
        {
            var parts = Flatten(new[] { first }.Concat(rest ?? new object[0]))
                .Select(p => p?.ToString())
                .Where(p => !string.IsNullOrEmpty(p))
                .ToList();

            if (parts.Count == 0)
                return string.Empty;

            var result = parts[0].TrimEnd('/');
            foreach (var part in parts.Skip(1))
                result += Separator + part.Trim('/');
            return parts[0] == Root && parts.Count == 1 ? Root : result;
        }

        /// <summary>
        /// As Join, with the path starting at the root ("/Generic").
        /// </summary>
        public static string JoinWithRoot(this object first, params object[] rest)
        {
            var joined = Join(first, rest);
            return joined.StartsWith(Root) ? joined : Root + joined;
        }

        public static string[] GetPathElements(this string xPath)
        {
            return (xPath ?? string.Empty).Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static string GetFirstElement(this string xPath)
        {
            return xPath.GetPathElements().FirstOrDefault();
        }

        public static string GetLastElement(this string xPath)
        {
            return xPath.GetPathElements().LastOrDefault();
        }

        /// <summary>
        /// The name of the last element, without its index.
        /// </summary>
        public static string Name(this string xPath)
        {
            return xPath.GetLastElement().RemoveElementIndex();
        }

        /// <summary>
        /// The path without its last element ("/A/B" gives "/A", "/A" gives "/").
        /// </summary>
        public static string Parent(this string xPath)
        {
            if (string.IsNullOrEmpty(xPath))
                return xPath;

            var trimmed = xPath.TrimEnd('/');
            var separator = trimmed.LastIndexOf(Separator, StringComparison.Ordinal);
            if (separator < 0)
                return string.Empty;
            return separator == 0 ? Root : trimmed.Substring(0, separator);
        }

        /// <summary>
        /// The path with its last element replaced ("/A/B" with "C" gives "/A/C"; with "" gives "/A").
        /// </summary>
        public static string ReplaceLeaf(this string xPath, string leaf)
        {
            return Join(xPath.Parent(), leaf);
        }

        public static string MakeElementIndex(this string elementName, int index)
        {
            return $"{elementName}[{index}]";
        }

        /// <summary>
        /// The element without the index at its end ("Item[2]" gives "Item").
        /// </summary>
        public static string RemoveElementIndex(this string element)
        {
            return element == null ? null : LastIndexRegex.Replace(element, string.Empty);
        }

        public static string RemoveElementIndexes(this string xPath)
        {
            return xPath == null ? null : IndexRegex.Replace(xPath, string.Empty);
        }

        public static string RemoveIndexesFromXPath(this string xPath)
        {
            return xPath.RemoveElementIndexes();
        }

        /// <summary>
        /// The index of the last element of the path; -1 when it has none.
        /// </summary>
        public static int GetElementIndex(this string xPath)
        {
            var match = LastIndexRegex.Match(xPath.GetLastElement() ?? string.Empty);
            return match.Success ? int.Parse(match.Groups[1].Value) : -1;
        }

        /// <summary>
        /// The index of the (last) element of the given name in the path; -1 when the path has no
        /// indexed element of that name.
        /// </summary>
        public static int GetElementIndex(this string xPath, string elementName)
        {
            foreach (var element in Enumerable.Reverse(xPath.GetPathElements()))
            {
                if (element.RemoveElementIndex() == elementName)
                    return element.GetElementIndex();
            }
            return -1;
        }

        /// <summary>
        /// The path with the (last) element of the given name carrying the index.
        /// </summary>
        public static string SetElementIndex(this string xPath, string elementName, int index)
        {
            if (string.IsNullOrEmpty(xPath))
                return xPath;

            var elements = xPath.GetPathElements();
            for (var i = elements.Length - 1; i >= 0; i--)
            {
                if (elements[i].RemoveElementIndex() == elementName)
                {
                    elements[i] = elementName.MakeElementIndex(index);
                    break;
                }
            }
            return (xPath.StartsWith(Root) ? Root : string.Empty) + string.Join(Separator, elements);
        }

        private static IEnumerable<object> Flatten(IEnumerable<object> parts)
        {
            foreach (var part in parts)
            {
                if (part is IEnumerable enumerable && !(part is string))
                {
                    foreach (var inner in Flatten(enumerable.Cast<object>()))
                        yield return inner;
                }
                else
                {
                    yield return part;
                }
            }
        }
    }
}
