using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrilaDex.Common.Business.Interfaces.HtmlPreview
{
    /// <summary>
    /// A preview definition, read from a "*PreviewDefinition.xml" file of the resources' HtmlPreview folder: the data it
    /// previews (DataName), whether it is switched off, the OData condition choosing it (SelectorCriteria), whether the data
    /// is transformed (Transformation, with the transform's parameters) and the data sources merged into the preview data.
    /// </summary>
    [XmlRoot("HtmlPreviewDefinition")]
    public class HtmlPreviewDefinition
    {
        [XmlAttribute]
        public string DataName { get; set; }

        [XmlAttribute]
        public bool Disabled { get; set; }

        [XmlAttribute]
        public string SelectorCriteria { get; set; }

        [XmlAttribute]
        public bool Transformation { get; set; }

        public TransformDefinition Transform { get; set; }

        [XmlArray("DataSources")]
        [XmlArrayItem("DataSource")]
        public List<DataSourceDefinition> DataSources { get; set; }
    }

    /// <summary>
    /// The transform of the preview data and its parameters.
    /// </summary>
    public class TransformDefinition
    {
        [XmlArray("Parameters")]
        [XmlArrayItem("Parameter")]
        public List<TransformParameter> Parameters { get; set; } = new List<TransformParameter>();
    }

    /// <summary>
    /// A transform parameter; an expression parameter's Value is an OData condition, replaced by "1" or "0" when the
    /// definition is loaded.
    /// </summary>
    public class TransformParameter
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Value { get; set; }

        [XmlAttribute]
        public bool IsExpression { get; set; }
    }
}
