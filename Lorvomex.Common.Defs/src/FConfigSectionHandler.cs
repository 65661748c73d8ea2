/*
 * Reads the entity definitions of a custom configuration section into ImportedConfigEntity
 * objects. During DeserializeSection, FConfigSectionHandler loads the section XML into an
 * XmlDocument and passes its first node to _FConfigSectionHandler.Create. Create treats each child
 * element's name as a ConfigEntryScope value and parses that element's children. Each entity
 * element gives a name, a type, a value and optional force and remove flags; the type is resolved
 * and the value converted into an instance of it. Unreadable entries are traced as warnings and
 * skipped, so one bad entry does not fail the whole section. The resulting list is exposed through
 * Entites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Xml;
using System.Reflection;
using Lorvomex.Common.Defs.Tracing;


namespace Lorvomex.Common.Defs
{
    internal class FConfigSectionHandler : ConfigurationSection
    {
        /// <summary>
        /// Null until DeserializeSection has run.
        /// </summary>
        List<ImportedConfigEntity> l;

        protected override string SerializeSection(ConfigurationElement parentElement, string name, ConfigurationSaveMode saveMode)
        {
            return base.SerializeSection(parentElement, name, saveMode);
        }

        protected override void DeserializeSection(XmlReader reader)
        {
            _FConfigSectionHandler h = new _FConfigSectionHandler();
            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            // An empty document gives an empty list. Otherwise the document's first child node is
            // parsed as the section; the null parent and context do not matter, because Create
            // does not use them.
            l = (doc.ChildNodes.Count > 0) ? (h.Create(null,null, doc.ChildNodes[0]) as List<ImportedConfigEntity>) : new List<ImportedConfigEntity>();
        }

        public List<ImportedConfigEntity> Entites
        {
            get { return l; }
        }
    }

    internal class _FConfigSectionHandler : IConfigurationSectionHandler
    {

        #region IConfigurationSectionHandler Members

        /// <summary>
        /// parent and configContext are unused. Only element children of section are read, and each
        /// must be named after a ConfigEntryScope member, whose entities are added to the returned
        /// list.
        /// </summary>
        public object Create(object parent, object configContext, XmlNode section)
        {
            List<ImportedConfigEntity> list = new List<ImportedConfigEntity>();
            
            foreach (XmlNode item in section.ChildNodes)
            {
                // Text, whitespace and comment nodes directly under the section are skipped.
                if (item.NodeType == XmlNodeType.Element)
                {
                    try
                    {
                        // Enum.Parse is case-sensitive here, so an element name that does not
                        // exactly match a scope member throws. The empty catch then drops that
                        // element and everything inside it without tracing, and does the same for
                        // any exception escaping _LoadInto.
                        ConfigEntryScope s = (ConfigEntryScope)Enum.Parse(typeof(ConfigEntryScope), item.Name);
                        _LoadInto(s, list, item);
                    }
                    catch 
                    {
                    }
                }
            }

            return list;
        }
        #endregion

        /// <summary>
        /// Appends one ImportedConfigEntity to list for each usable entity child of node. Comment
        /// elements are ignored and other tags are traced as unknown. Each bad entity is traced and
        /// left by a break out of the switch, so the loop moves on to the next child.
        /// </summary>
        private void _LoadInto(ConfigEntryScope scope, List<ImportedConfigEntity> list, XmlNode node)
        { 
            foreach (XmlNode item in node.ChildNodes)
            {
                // Tag names are lower-cased before matching, so Entity and ENTITY both match the
                // entity case.
                string name = item.Name.ToLower();

                switch (name)
                {
                    case "entity":
                        {
                            string n = string.Empty;
                            string cl_name = string.Empty;
                            string v = string.Empty;
                            // force and remove default to the text "False", so a missing attribute
                            // converts to false.
                            string fo = bool.FalseString;
                            string rem = bool.FalseString;

                            // Collects attributes other than the five known ones; they are later
                            // folded into the value text.
                            Dictionary<string, object> exData = new Dictionary<string, object>();

                            foreach (XmlAttribute attr in item.Attributes)
                            {
                                switch (attr.Name.ToLower())
                                {
                                    case "name":
                                        n = attr.Value;
                                        break;

                                    case "type":
                                        cl_name = attr.Value;
                                        break;

                                    case "value":
                                        v = attr.Value;
                                        break;

                                    case "force":
                                        fo = attr.Value;
                                        break;

                                    case "remove":
                                        rem = attr.Value;
                                        break;

                                    default:
                                        exData.Add(attr.Name, attr.Value);
                                        break;
                                }
                            }

                            // An empty or absent value attribute falls back to the element text.
                            // For example, an entity with name "x", type "System.Int32" and inner
                            // text 5 gets "5".
                            if (v == string.Empty)
                                v = item.InnerText;

                            // This generic warning applies only when name, type and value are all
                            // empty. The trace includes the parent node's inner XML.
                            if (string.IsNullOrEmpty(n) && string.IsNullOrEmpty(cl_name) && string.IsNullOrEmpty(v))
                            {
                                FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "Confing.Import", "Definicja encji konfiguracji w zewnętrznym pliku konfiguracji nie jest prawidłowa.", node.InnerXml);
                                break;
                            }

                            bool force = false;
                            bool remove = false;

                            // Every imported entity needs a name, even when it is only a removal.
                            if (string.IsNullOrEmpty(n))
                            {
                                FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "Confing.Import", "Encja konfiguracji nie ma wyspecyfikowanego atrybutu 'name'. Nie można importować encji do konfiguracji bez podania nazwy encji. Nazwa encji musi być jednocześnie unikalna w obszarze konfiguracji do którego jest importowana.", node.InnerXml);
                                break;
                            }

                            try
                            { 
                                // Convert.ToBoolean accepts "true" or "false" in any case, with
                                // surrounding whitespace. Text such as "yes" throws
                                // FormatException, which the outer catch traces before skipping
                                // the entity.
                                force = Convert.ToBoolean(fo);
                                remove = Convert.ToBoolean(rem);

                                Type tx = null;
                                object param = null;

                                // A removal needs no type: tx and param stay null, and the entity
                                // is added with a null value.
                                if (!remove)
                                {
                                    SmartBinder b = new SmartBinder(false, false);
                                    string[] spl = cl_name.Split(new char[] { ',' }, 2);

                                    if (spl.Length > 1)
                                    {
                                        tx = b.BindToType(spl[1].Trim(), spl[0].Trim());
                                    }
                                    else
                                        tx = Type.GetType(cl_name);

                                    // If neither lookup found the type, each loaded assembly is
                                    // searched by the full type string, and the first match wins.
                                    if (tx == null)
                                    {
                                        foreach (Assembly ass in AppDomain.CurrentDomain.GetAssemblies())
                                        {
                                            tx = ass.GetType(cl_name);

                                            if (tx != null)
                                                break;
                                        }

                                        if (tx == null)
                                        {
                                            FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "Confing.Import", EVRIVIKUtility.FormatString("Cannot find type definition ('{0}') imported from exe config",  cl_name), node.InnerXml);
                                            // An unresolved type is traced and the entity is
                                            // skipped. This break leaves the switch on the tag
                                            // name, not a loop.
                                            break;
                                        }
                                    }

                                    try
                                    {
                                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                        if (exData.Count > 0)
                                        {
                                            foreach (KeyValuePair<string, object> kvp in exData)
                                            {
                                                sb.AppendFormat("\"{0}\"=\"{1}\";", kvp.Key, kvp.Value);
                                            }
                                        }

                                        // Extra attributes turn the value into a quoted list. For
                                        // example, value 5 with an extra attribute min="1" becomes
                                        // "value"="5";"min"="1"; and that whole string goes to the
                                        // target type's parser.
                                        if (sb.Length > 0)
                                            v = "\"value\"=\"" + v + "\";" + sb;

                                        // Conversion is tried in this order: enum names through
                                        // Enum.Parse, then a public static Parse(string), then a
                                        // public constructor taking a string, and finally
                                        // Convert.ChangeType. For example, System.Int32 has
                                        // Parse(string), so "5" becomes the int 5.
                                        if (tx.IsEnum)
                                            param = Enum.Parse(tx, v);
                                        else if (tx.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(string) }, null) != null)
                                            param = tx.InvokeMember("Parse", BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, new object[] { v });
                                        else if (tx.GetConstructor(BindingFlags.Public | BindingFlags.Instance, null, new Type[] { typeof(string) }, null) != null)
                                            param = tx.InvokeMember(string.Empty, BindingFlags.CreateInstance, null, null, new object[] { v });
                                        else
                                            param = Convert.ChangeType(v, tx);
                                    }
                                    catch (Exception innerEx)
                                    {
                                        // A failed conversion is traced with the exception message
                                        // and the entity is skipped.
                                        FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "Confing.Import", EVRIVIKUtility.FormatString("Cannot create instance of definition ('{0}') imported from exe config: {1}", cl_name, innerEx.Message), node.InnerXml, innerEx);
                                        break;
                                    }
                                }

                                // The entity gets the scope of its enclosing element. The remove
                                // flag is stored through the entity's string indexer under
                                // "remove".
                                ImportedConfigEntity ce = new ImportedConfigEntity(scope, n, param, force);
                                ce["remove"] = remove;
                                list.Add(ce);

                                break;
                            }
                            catch (Exception ex)
                            {
                                // Any other failure, such as an unreadable force or remove flag,
                                // is traced, and only this entity is dropped.
                                FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "Confing.Import", ex.Message, ex);
                                break;
                            }
                        }

                    // Comment elements, and XML comment nodes whose Name is "#comment", are
                    // ignored without tracing.
                    case "comment":
                        break;

                    case "#comment":
                        break;

                    default:
                        // Any other child node, such as a stray text node named "#text", is traced
                        // as an unknown entity and skipped.
                        FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "Confing.Import", EVRIVIKUtility.FormatString("Nieznana encja w konfiguracji (xml-tag '{0}'). Encja zostanie zignorowana.", name), node);
                        break;
                }
            }
        }
    }

}
