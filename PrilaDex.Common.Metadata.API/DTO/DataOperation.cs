using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Metadata.API.Enums;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// An operation that can be run on data of one XPath (read from the DataOperations XML of the
    /// data or built in by a service), with its tags (e.g. "BuildIn", "Custom", "Override").
    /// </summary>
    [XmlType("DataOperation")]
    public class DataOperation
    {
        public DataOperation()
        {
        }

        public DataOperation(string dataXPath, string operationName, params string[] tags)
        {
            DataXPath = dataXPath;
            OperationName = operationName;
            Tags = tags ?? new string[0];
        }

        /// <summary>
        /// An operation with the tags given as one object: an array or list of tags, or one text of
        /// tags separated by spaces or commas; none for null.
        /// </summary>
        public DataOperation(string dataXPath, string operationName, object tags)
            : this(dataXPath, operationName, ToTags(tags))
        {
        }

        private static string[] ToTags(object tags)
        {
            if (tags is string text)
                return text.Split(new[] { ' ', ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (tags is System.Collections.Generic.IEnumerable<string> list)
                return list.ToArray();
            return new string[0];
        }

        [XmlAttribute]
        public string DataXPath { get; set; }

        [XmlAttribute]
        public string OperationName { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string PermissionId { get; set; }

        [XmlAttribute]
        public int ExecutionPriority { get; set; }

        [XmlAttribute]
        public DataTransferMode DataTransferMode { get; set; }

        [XmlAttribute]
        public string SelectedDataElements { get; set; }

        [XmlAttribute]
        public bool NeedsBusyIndicator { get; set; }

        /// <summary>
        /// The view saves the record before it runs the operation.
        /// </summary>
        [XmlAttribute]
        public bool UpdateRecordBeforeExecution { get; set; }

        [XmlArray("Tags")]
        [XmlArrayItem("Tag")]
        public string[] Tags { get; set; } = new string[0];

        /// <summary>
        /// The operations the view runs after this one, their names separated by spaces or commas
        /// (e.g. "Save, Close").
        /// </summary>
        [XmlAttribute]
        public string NextOperations { get; set; }

        [XmlArray("OperationConditions")]
        [XmlArrayItem("Condition")]
        public OperationCondition[] OperationConditions { get; set; }

        [XmlArray("OperationParams")]
        [XmlArrayItem("Param")]
        public OperationParam[] OperationParams { get; set; }

        /// <summary>
        /// The link kind as the metadata writes it (attribute LinkType); LinkType holds it
        /// parsed, or null when it names no link kind.
        /// </summary>
        [XmlAttribute("LinkType")]
        public string LinkTypeString { get; set; }

        [XmlIgnore]
        public LinkType? LinkType { get; set; }

        /// <summary>
        /// True when the operation has any of the tags.
        /// </summary>
        public bool HasTags(params string[] tags)
        {
            return Tags != null && tags != null && Tags.Intersect(tags).Any();
        }

        /// <summary>
        /// True when a tag of the operation satisfies the predicate (tags are tried in order and
        /// the first match ends the search).
        /// </summary>
        public bool HasTags(Func<string, bool> predicate)
        {
            return Tags != null && Tags.Any(predicate);
        }

        public void AddTags(params string[] tags)
        {
            Tags = (Tags ?? new string[0]).Union(tags ?? new string[0]).ToArray();
        }

        public void RemoveTags(params string[] tags)
        {
            Tags = (Tags ?? new string[0]).Except(tags ?? new string[0]).ToArray();
        }

        /// <summary>
        /// A member-wise copy bound to another data XPath.
        /// </summary>
        public virtual DataOperation CloneWith(string dataXPath)
        {
            var clone = (DataOperation)MemberwiseClone();
            clone.DataXPath = dataXPath;
            clone.Tags = Tags?.ToArray();
            return clone;
        }

        public override string ToString()
        {
            return $"{DataXPath}:{OperationName}";
        }
    }

    /// <summary>
    /// A condition of an operation: a filter expression over the data and the message shown when
    /// it does not hold.
    /// </summary>
    public class OperationCondition
    {
        [XmlAttribute]
        public string Expression { get; set; }

        [XmlAttribute]
        public string Message { get; set; }
    }
}
