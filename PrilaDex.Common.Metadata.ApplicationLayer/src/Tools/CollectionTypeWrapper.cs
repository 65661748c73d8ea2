using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using System;
namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    /// <summary>
    /// Wrapper of a collection element: its items are the child elements named
    /// collectionElementName, each wrapped by a new collectionElementType object.
    /// </summary>
    public class CollectionTypeWrapper : MetadataDTOWrapper, ICollectionTypeWrapper
    {
        public Type collectionElementType { get; set; }

        public string collectionElementName { get; set; }

        /// <summary>
        /// The items are complex data named after their element, so custom fields are those of
        /// that data.
        /// </summary>
        internal override string ComplexDataName
        {
            get
            {
                return collectionElementName?.Replace(XPathExtensions.Root, "");
            }
        }

        public int Count
        {
            get
            {
                return MetadataWrapper?.GetItemsCount(XPath) ?? 0;
            }
        }

        /// <summary>
        /// The item at the 0-based index; default when there is none.
        /// </summary>
        public T Get<T>(int index) where T : IMetadataDTOWrapper
        {
            if (MetadataWrapper == null)
                return default(T);

            return MetadataWrapper.GetItem<T>(this, index);
        }
    }
}
