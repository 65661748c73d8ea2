/*
 * Compares a new XML tree with an old one, giving trees cut down to the changes, a document marked
 * with change status, or a map of changes.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.Enums;

namespace PrilaDex.Common.Metadata.API.Interfaces
{
    public interface IXElementComparer
    {
        XElement GetXmlWithChangedOnlyAndAttribs(XElement xmlNew, XElement xmlOld, string[] unchangedXPathsToDrop = null);
        XElement GetXmlWithChangedAttribs(XElement xmlNew, XElement xmlOld);
        XDocument CreateXmlWithChangeStatus(XDocument newXml, XDocument oldXml, string[] elementsToApplyStatus);
        /// <summary>
        /// Each entry pairs a change type with an element under a string key.
        /// </summary>
        Dictionary<string, (XmlElementChangeType ChangeType, XElement XElement)> CompareXml(XElement xmlNew, XElement xmlOld);
    }
}
