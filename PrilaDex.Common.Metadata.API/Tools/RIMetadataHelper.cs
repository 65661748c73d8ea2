using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Tools
{
    public static class RIMetadataHelper
    {
        /// <summary>
        /// Lays the overlay definitions over the source document, in order: an overlay's attributes
        /// replace the source's, its elements are merged into the source element of the same name
        /// (and Name attribute) or added where there is none.
        /// </summary>
        public static XDocument MergeRIMetadata(XDocument source, IEnumerable<RIMetadata> overlays, string kind)
        {
            if (source?.Root == null || overlays == null)
                return source;

            foreach (var overlay in overlays.Where(o => !string.IsNullOrEmpty(o?.Metadata)))
            {
                var overlayRoot = XDocument.Parse(overlay.Metadata).Root;
                if (overlayRoot != null)
                    Merge(source.Root, overlayRoot);
            }

            return source;
        }

        private static void Merge(XElement target, XElement overlay)
        {
            foreach (var attribute in overlay.Attributes())
                target.SetAttributeValue(attribute.Name, attribute.Value);

            if (!overlay.HasElements)
            {
                if (!string.IsNullOrEmpty(overlay.Value))
                    target.Value = overlay.Value;
                return;
            }

            foreach (var child in overlay.Elements())
            {
                var name = child.Attribute("Name")?.Value;
                var match = target.Elements(child.Name)
                    .FirstOrDefault(e => name == null || e.Attribute("Name")?.Value == name);
                if (match != null)
                    Merge(match, child);
                else
                    target.Add(new XElement(child));
            }
        }
    }
}
