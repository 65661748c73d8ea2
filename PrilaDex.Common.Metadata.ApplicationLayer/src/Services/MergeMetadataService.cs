using System;
using System.Linq;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    /// <summary>
    /// Lays a form's UI metadata over the data metadata it shows: a DataMetadataExt per UI item, in the
    /// tree of the UI metadata. An item's data path is its DataXPath (absolute, or relative to the
    /// path of the item it stands in), the data metadata the one at that path (none for items that
    /// show no data: groups, toolbars, buttons of other data); an item without DataXPath stands at the
    /// path of its parent, except the Row of a grid, which stands for the items of the grid's
    /// collection. XPathUI is the path of the item's node in the UI metadata, XPathNameUI the path of
    /// the item names (Name, else the DataXPath) from the root.
    /// </summary>
    public class MergeMetadataService : IMergeMetadataService
    {
        public DataMetadataExt UpdateDataByUIMetadata(XDocument uiMetadata, DataMetadata dataMetadata)
        {
            if (uiMetadata?.Root == null)
                return new DataMetadataExt(dataMetadata, dataMetadata?.XPath, null, null);

            return Merge(uiMetadata.Root, dataMetadata, null, null, null);
        }

        private DataMetadataExt Merge(XElement uiElement, DataMetadata rootData, DataMetadata parentData, string parentXPath, string parentNameXPath)
        {
            var dataXPath = uiElement.Attribute("DataXPath")?.Value;
            string xPath;
            DataMetadata data;

            if (!string.IsNullOrEmpty(dataXPath))
            {
                xPath = dataXPath.StartsWith(XPathExtensions.Root, StringComparison.Ordinal)
                    ? dataXPath
                    : (string.IsNullOrEmpty(parentXPath) ? XPathExtensions.JoinWithRoot(dataXPath) : XPathExtensions.Join(parentXPath, dataXPath));
                data = rootData?.FindByXPath(xPath);
            }
            else if (uiElement.Name.LocalName == UIMetadataNodes.Row.ToString()
                && parentData is ComplexDataMetadata collection && collection.MaxOccurs > 1 && collection.Fields?.Count == 1)
            {
                data = collection.Fields[0];
                xPath = data.XPath ?? XPathExtensions.Join(parentXPath, data.Name);
            }
            else
            {
                xPath = parentXPath;
                data = null;
            }

            var name = uiElement.Attribute("Name")?.Value;
            if (string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(dataXPath))
                name = dataXPath.TrimEnd('/').Split('/').Last();
            var nameXPath = string.IsNullOrEmpty(name)
                ? parentNameXPath
                : (string.IsNullOrEmpty(parentNameXPath) ? XPathExtensions.JoinWithRoot(name) : XPathExtensions.Join(parentNameXPath, name));

            var result = new DataMetadataExt(data, xPath, uiElement.GetXPath(), nameXPath);

            foreach (var child in uiElement.Elements().Where(IsUIItem))
            {
                result.Fields.Add(Merge(child, rootData, data ?? parentData, xPath, nameXPath));
            }

            return result;
        }

        /// <summary>
        /// A node of a UI item (a kind of item, or a node that names its data or itself), not one of the
        /// options of its parent (GroupOptions, Columns, IconOptions ...).
        /// </summary>
        private static bool IsUIItem(XElement element)
        {
            return (Enum.TryParse(element.Name.LocalName, out UIMetadataNodes node) && node != UIMetadataNodes.None)
                || element.Attribute("DataXPath") != null
                || element.Attribute("Name") != null;
        }
    }
}
