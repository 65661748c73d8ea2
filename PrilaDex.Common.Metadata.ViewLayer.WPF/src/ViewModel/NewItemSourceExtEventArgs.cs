using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// How the form handles an event of a form item: a composite event (handled against the content
    /// of a popup item), or one whose result is only the item's value.
    /// </summary>
    public enum ETags
    {
        Composite,
        OnlyUIItemValueInResultNewItemSource,
    }

    /// <summary>
    /// The request of a drop-down item for a new item of its source (the user typed a value the
    /// list does not have), for the data of the item's metadata, with the tags that tell how the
    /// form handles it.
    /// </summary>
    public class NewItemSourceExtEventArgs : EventArgs
    {
        private readonly List<ETags> tags = new List<ETags>();

        public NewItemSourceExtEventArgs(DataMetadataExt metadata)
        {
            Metadata = metadata;
        }

        public DataMetadataExt Metadata { get; }

        /// <summary>
        /// The XPath of the related data whose elements make the items source (set by SetPaths).
        /// </summary>
        public string DataXPath { get; private set; }

        /// <summary>
        /// Sets the XPath of the related data from the relation of the item's metadata.
        /// </summary>
        public void SetPaths()
        {
            var dataType = Metadata?.DataRelation?.DataType;
            DataXPath = string.IsNullOrEmpty(dataType) ? null : PrilaDex.Common.Metadata.API.Extensions.XPathExtensions.JoinWithRoot(dataType);
        }

        public void AddTag(ETags tag)
        {
            if (!tags.Contains(tag))
                tags.Add(tag);
        }

        public bool HasTag(ETags tag)
        {
            return tags.Contains(tag);
        }
    }
}
