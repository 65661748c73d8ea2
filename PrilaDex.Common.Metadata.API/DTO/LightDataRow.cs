using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A plain row read from a collection of data (only the columns asked for), with its place in
    /// the collection and whether it was changed since it was read.
    /// </summary>
    public class LightDataRow
    {
        public ICollectionTypeWrapper _Parent { get; set; }

        public int _Index { get; set; }

        public bool _Modified { get; set; }

        /// <summary>
        /// UI attributes set on the row's elements: element name, attribute, value.
        /// </summary>
        public List<Tuple<string, string, object>> _AttributeChanges { get; set; }
    }
}
