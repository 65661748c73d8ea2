using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Metadata
{
    /// <summary>
    /// The description of one element of data (a field, a complex type or a collection), built from
    /// the DataMetadata XML. Instances are cached, so they are serializable.
    /// </summary>
    [Serializable]
    public abstract class DataMetadata
    {
        public string Name { get; set; }

        public string VisibleName { get; set; }

        public string Description { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// The place of the field among its siblings on a form (the UI metadata's Order wins).
        /// </summary>
        public int? Order { get; set; }

        /// <summary>
        /// The element's path in the data, set when the metadata tree is built.
        /// </summary>
        public string XPath { get; set; }

        public ValidationMetadata Validation { get; set; }

        public bool HasValidation
        {
            get { return Validation != null; }
        }

        public ModifiableMetadata Modifiable { get; set; }

        public bool Override { get; set; }

        public bool Final { get; set; }

        public bool Template { get; set; }

        /// <summary>
        /// Sets the paths of the element and its children from the given root down.
        /// </summary>
        public virtual void InitializeValues(DataMetadata root)
        {
            if (this == root && string.IsNullOrEmpty(XPath))
                XPath = "/" + Name;
        }

        /// <summary>
        /// This element and every element under it, of the given type.
        /// </summary>
        public virtual IEnumerable<T> GetAsFlatList<T>() where T : DataMetadata
        {
            if (this is T self)
                yield return self;
        }

        /// <summary>
        /// This element and every element under it that satisfies the predicate.
        /// </summary>
        public IEnumerable<DataMetadata> GetAsFlatList(Func<DataMetadata, bool> predicate)
        {
            return GetAsFlatList<DataMetadata>().Where(predicate);
        }

        /// <summary>
        /// The element (this one or one under it) at the data path; indexes in the path are
        /// ignored, since the metadata describes every item of a collection once.
        /// </summary>
        public DataMetadata FindByXPath(string xPath)
        {
            if (xPath == null)
                return null;

            var path = System.Text.RegularExpressions.Regex.Replace(xPath, @"\[\d+\]", string.Empty).TrimEnd('/');
            return GetAsFlatList<DataMetadata>().FirstOrDefault(m => string.Equals(m.XPath, path, StringComparison.Ordinal));
        }

        public DataMetadata Clone()
        {
            return (DataMetadata)MemberwiseClone();
        }

        public override string ToString()
        {
            return XPath ?? Name;
        }
    }

    /// <summary>
    /// A value of a simple .NET type.
    /// </summary>
    [Serializable]
    public class SimpleDataMetadata : DataMetadata
    {
        [XmlIgnore]
        public Type Type { get; set; }

        public object InitValue { get; set; }

        public bool IsNullable { get; set; }

        public bool SkipCacheInitialization { get; set; }

        /// <summary>
        /// Where the field takes its values from (a dictionary, another data), if anywhere.
        /// </summary>
        public DataRelation DataRelation { get; set; }

        public CalculatedExpression CalculatedExpression { get; set; }
    }

    /// <summary>
    /// A value chosen from a fixed list.
    /// </summary>
    [Serializable]
    public class EnumDataMetadata : SimpleDataMetadata
    {
        public List<string> PossibleValues { get; set; }
    }

    /// <summary>
    /// A type made of fields; with MaxOccurs above 1 a collection whose one field is its item.
    /// </summary>
    [Serializable]
    public class ComplexDataMetadata : DataMetadata
    {
        public ComplexDataMetadata()
        {
            Fields = new List<DataMetadata>();
        }

        public List<DataMetadata> Fields { get; set; }

        public string TargetType { get; set; }

        public int MinOccurs { get; set; }

        public int MaxOccurs { get; set; }

        public string BaseType
        {
            get { return BaseTypes?.FirstOrDefault(); }
        }

        public List<string> BaseTypes { get; set; }

        public string NotificationDataName { get; set; }

        public int LockOwner { get; set; }

        public int LockType { get; set; }

        public bool QueryLock { get; set; }

        public string CustomFieldsDefinitionId { get; set; }

        /// <summary>
        /// Data names whose change notifications concern this data, with the path they relate to.
        /// </summary>
        public Dictionary<string, string> RelatedNotifications { get; set; }

        public DataMetadata this[string name]
        {
            get { return Fields.FirstOrDefault(f => f.Name == name); }
        }

        public void Add(DataMetadata field)
        {
            Fields.Add(field);
        }

        public override void InitializeValues(DataMetadata root)
        {
            base.InitializeValues(root);
            foreach (var field in Fields)
            {
                field.XPath = (XPath == "/" ? "" : XPath) + "/" + field.Name;
                field.InitializeValues(root);
            }
        }

        public override IEnumerable<T> GetAsFlatList<T>()
        {
            foreach (var item in base.GetAsFlatList<T>())
                yield return item;
            foreach (var field in Fields)
                foreach (var item in field.GetAsFlatList<T>())
                    yield return item;
        }
    }

    /// <summary>
    /// When the element may be changed: a filter condition over the data and the message shown
    /// when it may not.
    /// </summary>
    [Serializable]
    [XmlRoot("Modifiable")]
    public class ModifiableMetadata
    {
        [XmlAttribute]
        public bool Value { get; set; } = true;

        [XmlAttribute]
        public string Condition { get; set; }

        [XmlAttribute]
        public string Message { get; set; }

        /// <summary>
        /// The permission the user needs to change the element.
        /// </summary>
        [XmlAttribute]
        public string PermissionId { get; set; }

        /// <summary>
        /// Whether the rules apply to new (not yet saved) data too; by default they apply to saved data only.
        /// </summary>
        [XmlAttribute]
        public bool AlsoNewData { get; set; }

        /// <summary>
        /// Hides the element when a rule or a missing permission makes it read only.
        /// </summary>
        [XmlAttribute]
        public bool HideIfNotGranted { get; set; }

        /// <summary>
        /// The one rule (a boolean expression over the data) the element may be changed under; it wins over Rules.
        /// </summary>
        [XmlElement("Rule")]
        public RuleMetadata Rule { get; set; }

        /// <summary>
        /// Rules checked in order when there is no single Rule; the first one that fails gives the message.
        /// </summary>
        [XmlArray("Rules")]
        [XmlArrayItem("Rule")]
        public List<RuleMetadata> Rules { get; set; }
    }

    /// <summary>
    /// A rule of ModifiableMetadata: the expression that must hold and the message shown when it does not.
    /// </summary>
    [Serializable]
    public class RuleMetadata
    {
        [XmlAttribute]
        public string Expression { get; set; }

        [XmlAttribute]
        public string Message { get; set; }
    }

    /// <summary>
    /// The expression a field's value is calculated with.
    /// </summary>
    [Serializable]
    public class CalculatedExpression
    {
        [XmlText]
        public string Expression { get; set; }

        /// <summary>
        /// The fields the expression reads, in the order of the parameters of the compiled expression.
        /// </summary>
        [XmlArray("ReferencedFields")]
        [XmlArrayItem("Field")]
        public List<ExpressionField> ReferencedFields { get; set; }
    }

    /// <summary>
    /// A field a calculated expression reads: its parameter name, its data path and its .NET type.
    /// </summary>
    [Serializable]
    public class ExpressionField
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string XPath { get; set; }

        [XmlAttribute("Type")]
        public string TypeName { get; set; }

        [XmlIgnore]
        public Type DataType
        {
            get { return string.IsNullOrEmpty(TypeName) ? typeof(object) : Type.GetType(TypeName, false) ?? typeof(object); }
        }
    }

    /// <summary>
    /// The validation rules of an element: rules whose breach is an error and rules whose breach
    /// is a warning. Gives the messages for a value that breaks them and the value's normal form.
    /// </summary>
    [Serializable]
    public class ValidationMetadata
    {
        public List<ValidationItem> ErrorItems { get; set; } = new List<ValidationItem>();

        public List<ValidationItem> WarningItems { get; set; } = new List<ValidationItem>();

        public object Normalize(object value)
        {
            foreach (var item in ErrorItems.Concat(WarningItems))
                value = item.Normalize(value);
            return value;
        }

        public DataFieldMessagesList Validate(object value)
        {
            var result = new DataFieldMessagesList();
            foreach (var item in ErrorItems)
            {
                var message = item.Check(value);
                if (message != null)
                    result.Add(new DataFieldMessage(message, null, MessageSeverity.Error));
            }
            foreach (var item in WarningItems)
            {
                var message = item.Check(value);
                if (message != null)
                    result.Add(new DataFieldMessage(message, null, MessageSeverity.Warning));
            }
            return result;
        }
    }

    /// <summary>
    /// One validation rule; Error is the message shown when a value breaks it.
    /// </summary>
    [Serializable]
    public abstract class ValidationItem
    {
        public string Error { get; set; }

        /// <summary>
        /// The message for a value that breaks the rule; null when the value keeps it.
        /// </summary>
        public abstract string Check(object value);

        public virtual object Normalize(object value)
        {
            return value;
        }
    }

    /// <summary>
    /// A text may have at most MaxLength characters.
    /// </summary>
    [Serializable]
    public class MaxLengthValidationItem : ValidationItem
    {
        public int MaxLength { get; set; }

        public override string Check(object value)
        {
            return value is string text && text.Length > MaxLength ? Error : null;
        }
    }

    /// <summary>
    /// A value of a grid column must not repeat in another row of the table (Items, column
    /// ColumnName); the grid gives the rule its table before each check.
    /// </summary>
    [Serializable]
    public class DuplicateValueValidationItem : ValidationItem
    {
        [NonSerialized]
        private System.Data.DataTable items;

        public System.Data.DataTable Items
        {
            get { return items; }
            set { items = value; }
        }

        public string ColumnName { get; set; }

        public override string Check(object value)
        {
            if (Items == null || string.IsNullOrEmpty(ColumnName) || !Items.Columns.Contains(ColumnName)
                || value == null || value is DBNull || (value is string s && s.Length == 0))
                return null;

            var count = Items.Rows.Cast<System.Data.DataRow>()
                .Count(r => r.RowState != System.Data.DataRowState.Deleted && Equals(r[ColumnName], value));
            return count > 1 ? Error : null;
        }
    }

    /// <summary>
    /// Marks a grid column whose value may be set in one row only; the grid enforces it.
    /// </summary>
    [Serializable]
    public class SingleValidationItem : ValidationItem
    {
        public override string Check(object value)
        {
            return null;
        }
    }
}
