using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace PrilaDex.Common.Metadata.API.Metadata
{
    /// <summary>
    /// Where a field takes its values from: the data type of the source, the source field bound to
    /// the value, the member shown, and the filters narrowing the source. Read from and written
    /// to XML.
    /// </summary>
    [Serializable]
    [XmlRoot("DataRelation")]
    public class DataRelation
    {
        [XmlAttribute]
        public string DataType { get; set; }

        [XmlAttribute]
        public string Field { get; set; }

        [XmlAttribute]
        public string DisplayMember { get; set; }

        [XmlElement]
        public DataSource DataSource { get; set; }

        [XmlArray("Filters")]
        [XmlArrayItem("Filter", typeof(Filter))]
        [XmlArrayItem("RelatedDataFilter", typeof(RelatedDataFilter))]
        [XmlArrayItem("FilterByRelatedField", typeof(FilterByRelatedField))]
        [XmlArrayItem("FilterByRelatedFieldOnServer", typeof(FilterByRelatedFieldOnServer))]
        public Filter[] Filters { get; set; }

        [XmlIgnore]
        public IEnumerable<IFilterByRelatedField> FiltersByRelatedField
        {
            get { return (Filters ?? new Filter[0]).OfType<IFilterByRelatedField>(); }
        }

        [XmlIgnore]
        public IEnumerable<FilterByRelatedFieldOnServer> FiltersByRelatedFieldOnServer
        {
            get { return (Filters ?? new Filter[0]).OfType<FilterByRelatedFieldOnServer>(); }
        }

        /// <summary>
        /// The name the relation is known by on a form (its source's name): drop-down lists of one relation share
        /// their source under it.
        /// </summary>
        public string GetName()
        {
            return DataSource?.Name;
        }

        public DataRelation Clone()
        {
            var clone = (DataRelation)MemberwiseClone();
            clone.Filters = Filters?.Select(f => f.Clone()).ToArray();
            return clone;
        }
    }

    /// <summary>
    /// Where the related rows come from: a named source (e.g. a server-mode queryable source of
    /// Type "Query") and whether its rows may be cached.
    /// </summary>
    [Serializable]
    public class DataSource
    {
        [XmlAttribute]
        public string Type { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public bool Cache { get; set; } = true;
    }

    /// <summary>
    /// A filter expression (OData-like, e.g. "IsActive eq true") over the related data.
    /// </summary>
    [Serializable]
    public class Filter
    {
        [XmlText]
        public string Value { get; set; }

        public virtual Filter Clone()
        {
            return (Filter)MemberwiseClone();
        }
    }

    /// <summary>
    /// A filter of the data the related data belongs to (e.g. the dictionary of dictionary
    /// elements).
    /// </summary>
    [Serializable]
    public class RelatedDataFilter : Filter
    {
        [XmlAttribute]
        public string DataType { get; set; }
    }

    public enum FilterByRelatedFieldType
    {
        Default,
        ClientSide,
        ServerSide,
        OnServer,
    }

    /// <summary>
    /// A filter whose value depends on another field of the same data (XPath).
    /// </summary>
    public interface IFilterByRelatedField
    {
        string XPath { get; set; }

        string Value { get; set; }

        FilterByRelatedFieldType Type { get; }
    }

    [Serializable]
    public class FilterByRelatedField : Filter, IFilterByRelatedField
    {
        [XmlAttribute]
        public string XPath { get; set; }

        [XmlAttribute]
        public FilterByRelatedFieldType Type { get; set; }
    }

    /// <summary>
    /// A related-field filter passed to the data layer: ServerFilter is the comparison whose value
    /// is taken from the related field, Value the resulting criteria.
    /// </summary>
    [Serializable]
    public class FilterByRelatedFieldOnServer : Filter, IFilterByRelatedField
    {
        [XmlAttribute]
        public string XPath { get; set; }

        [XmlAttribute]
        public string ServerFilter { get; set; }

        [XmlIgnore]
        public FilterByRelatedFieldType Type
        {
            get { return FilterByRelatedFieldType.OnServer; }
        }
    }
}
