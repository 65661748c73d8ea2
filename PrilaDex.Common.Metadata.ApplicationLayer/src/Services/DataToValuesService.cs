using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Tools;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services;

/// <summary>
/// Extracts and maintains values from stacks and bundle xmls using XPath
/// </summary>
public class
    DataToValuesService : IDataToValuesService
{
    /// XmlNamespaceManager for query xml
    XmlNamespaceManager
        nsmgr = new(new NameTable());

    /// <summary>
    /// Get number of the specific path children elements in the document (for multiple elements)
    /// </summary>
    /// <param name="data">The Xml document</param>
    /// <param name="xPath">XPath</param>
    public int
        GetNumberOfChildren(object data, string xPath)
    {
        var xDocument = GetXDocument(data);
        if (xDocument != null) return xDocument.XPathSelectElement(xPath, this.nsmgr)?.Elements()?.Count() ?? 0;
        return 0;
    }

    /// <summary>
    /// Check for existance of the specific path in the document
    /// </summary>
    /// <param name="data">The Xml document</param>
    /// <param name="xPath">XPath</param>
    public bool
        HasValueByXPath(object data, string xPath)
    {
        var xDocument = GetXDocument(data);
        if (xDocument == null) return false;

        return xDocument.XPathSelectElements(xPath, this.nsmgr).FirstOrDefault() != null;
    }

    /// <summary>
    /// Gets the value by XPath.
    /// </summary>
    /// <param name="data">The Xml document</param>
    /// <param name="xPath">XPath</param>
    /// <param name="type">Expected type of result. If not specified it will be defined by xPath result type</param>
    public object
        GetValueByXPath(object data, string xPath, Type type)
    {
        // A bare Enum type carries no concrete enum to convert to, so it is handled as if no type
        // had been given.
        if (type == typeof(Enum)) type = null;

        var xDocument = GetXDocument(data);

        if (xDocument != null)
        {
            var element = xDocument.XPathSelectElements(xPath, this.nsmgr).FirstOrDefault();
            // Elements with children, or a request for XElement, return the node itself (possibly
            // null) rather than text.
            if (element is { HasElements: true } || type == typeof(XElement)) return element;

            // Conversion failures are swallowed so the code falls through to the converter's value
            // for null.
            if (type != null && (element?.Value != null))
                try
                {
                    return XmlConverter.ToType(element.Value, type);
                }
                catch (InvalidCastException)
                {
                }
                catch (FormatException)
                {
                }

            // With no type the raw text is returned, or null when nothing matches.
            if (type == null) return element?.Value;
        }

        // Reached when there is no document, no element, or the conversion failed.
        if (type != null) return XmlConverter.ToType(null, type);

        return null;
    }

    void
        ReplaceData(XElement xDst, XElement xSrc)
    {
        // Copies child elements; a source with just text copies its text into the destination.
        if (xSrc.HasElements)
            xDst.ReplaceAll(xSrc.Elements());
        else
            xDst.ReplaceNodes(xSrc.Nodes());
    }

    /// <summary>
    /// Set the value directly to the Xml document
    /// </summary>
    /// <param name="data">The Xml document</param>
    /// <param name="xPath">XPath</param>
    /// <param name="value">The new value</param>
    /// <returns>
    ///   <c>true</c> if value was modified.
    ///   <c>false</c> if there is no elements by xpath
    /// </returns>
    public bool
        SetValueByXPath(object data, string xPath, object value)
    {
        var document = GetXDocument(data);
        if (document != null)
        {
            // Trimmed so that the end-of-path checks below see the path's real last character.
            xPath = xPath.Trim();
            var element = document.XPathSelectElements(xPath, this.nsmgr).FirstOrDefault();
            if (element == null)
            {
                //  element doesn't exist - create it
                var parentPath = xPath.Parent();
                var parentElement = document.XPathSelectElements(parentPath, this.nsmgr).FirstOrDefault();
                if (parentElement != null)
                {
                    // Takes the last step name, e.g. "a/b/item[2]" gives start 4 and length 4, so
                    // "item". Only a plain element name at the last step can be created, and only
                    // when its parent already exists.
                    var start = xPath.LastIndexOf("/") + 1;
                    var length = xPath.Length - start;
                    //  it has index inside
                    if (xPath.EndsWith("]")) length = xPath.LastIndexOf("[") - start;
                    element = new XElement(xPath.Substring(start, length));

                    parentElement.Add(element);
                }
            }

            if (element != null)
            {
                if (value is XElement xValue)
                    //  if value is XElement - replace all nodes inside
                    ReplaceData(element, xValue);
                else
                {
                    var xmlString = XmlConverter.ToString(value, true);
                    // Text starting with "<" is tried as markup first; if it does not parse, it is
                    // stored as text.
                    if (xmlString != null && xmlString.StartsWith("<"))
                        //  try to parse as Xml
                        try
                        {
                            var xdoc = XElement.Parse(xmlString);
                            ReplaceData(element, xdoc);
                        }
                        catch (XmlException)
                        {
                            //  ReSharper disable once AssignNullToNotNullAttribute
                            element.ReplaceAll(xmlString);
                        }
                    else
                    {
                        // Unchanged text returns true without raising ValueModified.
                        if (element.Value == xmlString) return true;
                        //  ReSharper disable once AssignNullToNotNullAttribute
                        element.ReplaceAll(xmlString);
                    }
                }

                // Raised after every other write, even when the new content equals the old.
                var modifiedData = new ValueModifiedEventArgs(xPath, value);
                OnValueModified(modifiedData);

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Occurs when a value by xpath modified.
    /// </summary>
    public event EventHandler<ValueModifiedEventArgs> ValueModified;

    protected virtual void
        OnValueModified(ValueModifiedEventArgs e)
    {
        ValueModified?.Invoke(this, e);
    }

    /// <summary>
    /// Parse data as xml document
    /// </summary>
    /// <param name="data">The data.</param>
    protected XDocument
        GetXDocument(object data)
    {
        if (data == null) return null;

        if (data is XDocument xDocument)
            return xDocument;
        // Anything other than an XDocument is parsed from its ToString text, so unparsable text
        // throws XmlException and each call on a string builds a new document.
        return XDocument.Parse(data.ToString());
    }
}
