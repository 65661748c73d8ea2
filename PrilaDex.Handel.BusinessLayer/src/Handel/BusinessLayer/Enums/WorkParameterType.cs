/*
 * The XmlEnum attributes make XmlSerializer write and read each work parameter type as its own
 * number in text, so the XML carries "33" rather than a member name. Members are not in numeric
 * order, and several keep temp names. Renaming a member leaves its XML form unchanged, while
 * changing its number or XmlEnum text changes what is written. An XML value that matches no
 * XmlEnum text fails to deserialize.
 */
using System.Xml.Serialization;

namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum WorkParameterType
    {
        [XmlEnum("33")]
        SimpleRadioSelect = 33,

        [XmlEnum("34")]
        RadioSelectWithDateIntervalAndDescription = 34,

        [XmlEnum("96")]
        RadioSelectWithDescription = 96,

        [XmlEnum("161")]
        temp161 = 161,

        [XmlEnum("32")]
        temp32 = 32,

        [XmlEnum("38")]
        temp38 = 38,

        [XmlEnum("39")]
        temp39 = 39,

        [XmlEnum("37")]
        temp37 = 37,

        [XmlEnum("40")]
        temp40 = 40,

        [XmlEnum("65")]
        temp65 = 65,

        [XmlEnum("66")]
        temp66 = 66,

        [XmlEnum("202")]
        temp202 = 202,

        [XmlEnum("194")]
        temp194 = 194,

        [XmlEnum("97")]
        temp97 = 97,

        [XmlEnum("193")]
        temp193 = 193,

        [XmlEnum("35")]
        temp35 = 35,

        [XmlEnum("36")]
        temp36 = 36,

        [XmlEnum("129")]
        temp129 = 129,

        [XmlEnum("43")]
        ArticleReselected = 43,

        [XmlEnum("44")]
        RadioButtons4 = 44
    }
}
