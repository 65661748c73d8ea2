/*
 * Builds XML fragments by string concatenation, with every overload funnelling into the first,
 * full Property method. Attributes are written in single quotes without escaping, an empty value
 * produces a self-closing element, and correctValue escapes &, < and > in the element content
 * using configurable replacement text. The node methods wrap a value in a temporary element and
 * parse it with XmlDocument.
 */
using System.Collections.Generic;
using System.Text;

namespace PrilaDex.Tools
{
    public static class XmlBuilder
    {
        #region Public methods

        /// <summary>
        /// Example: name "Item", value "a&amp;b", correctValue true, default entities and attribute
        /// x=1 give "&lt;Item x='1'&gt;a&amp;amp;b&lt;/Item&gt;"; with an empty value the result is
        /// "&lt;Item x='1' /&gt;".
        /// </summary>
        public static string Property(string propertyName, Dictionary<string, string> namespaces, string propertyValue, bool correctValue, string markupAmpersand, string markupGreater, string markupLess, Dictionary<string, string> attributes)
        {
            StringBuilder sb = new StringBuilder("<");
            sb.Append(propertyName);

            if (namespaces != null)
            {
                foreach (KeyValuePair<string, string> pair in namespaces)
                {
                    // Namespace declarations come before ordinary attributes, and their values are
                    // inserted as given.
                    sb.Append(" xmlns:" + pair.Key + "='" + pair.Value + "'");
                }
            }

            if (attributes != null)
            {


                foreach (KeyValuePair<string, string> pair in attributes)
                {
                    // Attribute values are inserted as given, so callers must keep single quotes
                    // and markup characters out of them.
                    sb.Append(" " + pair.Key + "='" + pair.Value + "'");
                }
            }


            // Null and empty values are treated alike and give a self-closing element.
            if ((propertyValue == null) || (propertyValue == ""))
            {
                sb.Append(" /");
            }
            else
            {
                sb.Append(">");

                // Only the element content is escaped, never names or attributes.
                if (correctValue)
                {
                    sb.Append(CorrectManually(propertyValue, markupAmpersand, markupGreater, markupLess));
                }
                else
                {
                    sb.Append(propertyValue);
                }
                sb.Append("</");
                sb.Append(propertyName);
            }

            sb.Append(">");
            return sb.ToString();
        }

        public static string Property(string propertyName, Dictionary<string, string> namespaces, string propertyValue, bool correctValue, string markupAmpersand, string markupGreater, string markupLess)
        {
            return Property(propertyName, namespaces, propertyValue, correctValue, markupAmpersand, markupGreater, markupLess, null);
        }

        /// <summary>
        /// Content passes through unescaped.
        /// </summary>
        public static string Property(string propertyName, string propertyValue, Dictionary<string, string> attributes)
        {
            return Property(propertyName, propertyValue, false, attributes);
        }

        public static string Property(string propertyName, string propertyValue, bool correctValue)
        {
            return Property(propertyName, propertyValue, correctValue, null);
        }

        public static string Property(string propertyName, string propertyValue, bool correctValue, Dictionary<string, string> attributes)
        {
            // Supplies the standard entity replacements used whenever correctValue is true.
            return Property(propertyName, null, propertyValue, correctValue, "&amp;", "&gt;", "&lt;", attributes);
        }

        public static string Property(string propertyName, string propertyValue)
        {
            return Property(propertyName, propertyValue, false);
        }

        public static string Property(string propertyName, int propertyValue)
        {
            return Property(propertyName, propertyValue.ToString(), false);
        }

        public static string Property(string propertyName, bool propertyValue)
        {
            return Property(propertyName, propertyValue.ToString(), false);
        }

        /// <summary>
        /// Produces an empty element such as "&lt;name /&gt;".
        /// </summary>
        public static string Property(string propertyName)
        {
            return Property(propertyName, "", false);
        }

        public static string PropertyCorrected(string propertyName, string propertyValue)
        {
            return Property(propertyName, propertyValue, true);
        }

        public static string PropertyCorrectedManually(string propertyName, string propertyValue, string markupAmpersand, string markupGreater, string markupLess)
        {
            return Property(propertyName, null, propertyValue, true, markupAmpersand, markupGreater, markupLess);
        }

        public static string Correct(string source)
        {
            return CorrectManually(source, "&amp;", "&gt;", "&lt;");
        }

        public static string CorrectManually(string source, string markupAmpersand, string markupGreater, string markupLess)
        {
            // & is replaced first so the entities added for < and > are not escaped again: "a<b"
            // becomes "a&lt;b", not "a&amp;lt;b".
            return source.Replace("&", markupAmpersand).Replace("<", markupLess).Replace(">", markupGreater);
        }

        /// <summary>
        /// Reverses Correct for the three default entities only.
        /// </summary>
        public static string ReverseCorrect(string source)
        {
            // '&amp;' is restored last, so "&amp;lt;" becomes "&lt;" and not "<".
            return source.Replace("&gt;", ">").Replace("&lt;", "<").Replace("&amp;", "&");
        }

        /// <summary>
        /// The value is inserted unescaped, so it may carry child markup that uses the declared
        /// prefixes.
        /// </summary>
        public static string PropertyWithNamespace(string propertyName, string propertyValue, Dictionary<string, string> namespaces)
        {
            return Property(propertyName, namespaces, propertyValue, false, "&amp;", "&gt;", "&lt;");
        }

        #endregion Public methods

        #region Node's methods

        /// <summary>
        /// Creates node for one value with namespaces.
        /// </summary>
        /// <param name="propertyValue">Property value.</param>
        /// <param name="namespaces">Namespaces. Keys: Prefixes, values: namespaces;</param>
        public static System.Xml.XmlNode PropertyNodeWithNamespace(string propertyValue, Dictionary<string, string> namespaces)
        {
            // The temporary very_first_node element lets a value holding several sibling elements
            // parse as one document; the returned node is that wrapper element.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(PropertyWithNamespace("very_first_node", propertyValue, namespaces));
            return doc.FirstChild;
        }

        /// <summary>
        /// Create root node for one values (without namespaces)
        /// </summary>
        /// <param name="propertyValue">property value.</param>
        public static System.Xml.XmlNode PropertyNode(string propertyValue)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(Property("very_first_node", propertyValue));
            return doc.FirstChild;
        }

        #endregion
    }
}
