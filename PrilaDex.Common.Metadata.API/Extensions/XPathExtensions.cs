using System;
using System.Linq;

namespace PrilaDex.Common.Metadata.API.Extensions
{
    /// <summary>
    /// Helpers for the slash-separated paths of data and UI metadata ("/Root/Item[2]/Field").
    /// </summary>
    public static class XPathExtensions
    {
        public const string Root = "/";

        public const string Separator = "/";
    }
}
