using System.Xml.Serialization;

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

        [XmlAttribute]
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

        [XmlAttribute]
        public string LinkType { get; set; }

        [XmlAttribute]
        public bool UseUserSettings { get; set; }

        [XmlAttribute]
        public string RelativeSource { get; set; }
    }
}
