using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Extensions;

namespace PrilaDex.Common.Metadata.API.Tools
{
    public static class UIMetadataHelper
    {
        /// <summary>
        /// The elements under the root that describe command items (buttons, menu items, ...);
        /// a copy of the list, so callers may remove them from the document.
        /// </summary>
        public static List<XElement> GetAllCommandItemNodes(XElement root)
        {
            if (root == null)
                return new List<XElement>();

            return root.Descendants()
                .Where(e => Enum.TryParse(e.Name.LocalName, out UIMetadataNodes node) && node.IsCommandItem())
                .ToList();
        }
    }
}
