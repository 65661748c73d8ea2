using System.Xml.Serialization;
using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// An operation as the UI shows it: captions, icon, key gesture, place in menus.
    /// </summary>
    [XmlType("UIDataOperation")]
    public class UIDataOperation : DataOperation
    {
        public UIDataOperation()
        {
        }

        public UIDataOperation(string dataXPath, string operationName, params string[] tags)
            : base(dataXPath, operationName, tags)
        {
        }

        /// <summary>
        /// The name of the UI metadata node the operation was read from.
        /// </summary>
        [XmlIgnore]
        public string NodeName { get; set; }

        [XmlAttribute]
        public string XPathUI { get; set; }

        [XmlAttribute]
        public string DisplayName2 { get; set; }

        [XmlAttribute]
        public string IconName { get; set; }

        [XmlAttribute]
        public string OperationPath { get; set; }

        [XmlAttribute]
        public string KeyGestureText { get; set; }

        [XmlAttribute]
        public string KeyGestureDisplayText { get; set; }

        [XmlAttribute]
        public string KeyGestureGroup { get; set; }

        [XmlAttribute]
        public int KeyGestureGroupOrder { get; set; }

        [XmlAttribute]
        public int DisplayOrder { get; set; }

        [XmlAttribute]
        public bool AlignToRight { get; set; }

        [XmlAttribute]
        public bool HideWhenDisabled { get; set; }

        [XmlAttribute]
        public bool HasState { get; set; }

        [XmlAttribute]
        public string StateParameterName { get; set; }

        [XmlAttribute]
        public bool StartupState { get; set; }

        [XmlAttribute]
        public string Style { get; set; }

        [XmlArray("UIOperationConditions")]
        [XmlArrayItem("Condition")]
        public UIOperationCondition[] UIOperationConditions { get; set; }

        /// <summary>
        /// The index of the node among its same-named siblings in the UI metadata.
        /// </summary>
        [XmlIgnore]
        public int NodeIndex { get; set; }

        [XmlAttribute]
        public bool UseUserSettings { get; set; }

        [XmlAttribute]
        public string RelativeSource { get; set; }
    }

    /// <summary>
    /// A condition the UI checks before it enables (or shows) the operation's command: the expression, the message
    /// shown when it does not hold, and whether the command is then hidden rather than disabled.
    /// </summary>
    public class UIOperationCondition : OperationCondition
    {
        [XmlAttribute]
        public bool HideWhenDisabled { get; set; }
    }
}
