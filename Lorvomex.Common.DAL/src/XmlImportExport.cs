/*
 * Writes values as XML elements and reads them back, either as plain text or with a "type"
 * attribute holding the CLR full type name so the importer can rebuild the value. On export,
 * objects implementing IXmlExport get the writer and write themselves; other values are written
 * through ToString, identifiers are first turned into a CIdentifier built from their GuidId, and
 * null becomes the "<null>" marker when ExportEmptyTags is set. On import, the type name is looked
 * up across loaded assemblies and IXmlImport types get a reader over a copy of the element's outer
 * XML. Other types are converted from text, limited to a fixed set of kinds. The two option
 * classes carry settings and clone shallowly.
 */
using System;
using System.Xml;
using System.Reflection;
using Lorvomex.Common.Defs;
using System.IO;

namespace Lorvomex.Common.DAL
{
    public static class XmlTransportHelper
    {
        /// <summary>
        /// Marker written in place of a null value, as element text and, for typed elements, also
        /// as the type attribute; import compares trimmed text or the trimmed attribute against it.
        /// </summary>
        public const string NULL = "<null>";

        // Eksportuje proste elementy
        public static void ExportElementSimple(XmlWriter writer, string name, object value, XmlExportOptions options)
        {
            // A null value produces an element containing the NULL marker only when
            // ExportEmptyTags is on; otherwise nothing is written.
            if (value != null)
            {
                IXmlExport value2eximable;
                if ((value2eximable = value as IXmlExport) != null)
                {
                    EVRIVIKUtility.Verify(value2eximable.ExportToXml(writer, name, options));
                }
                else
                {
                    if (value is IIdentifier)
                    {
                        // Any IIdentifier implementation is written through a CIdentifier built
                        // from its GuidId, so the text depends on the Guid and not on the concrete
                        // type's ToString.
                        value = new CIdentifier(((IIdentifier)value).GuidId);
                    }
                    string sv = value.ToString();
                    // An empty ToString result is skipped unless ExportEmptyTags is set, e.g. an
                    // empty string value with the option off writes no element at all.
                    if (!string.IsNullOrEmpty(sv) || options.ExportEmptyTags)
                    {
                        writer.WriteElementString(name, sv);
                    }
                }
            }
            else if (options.ExportEmptyTags)
            {
                writer.WriteElementString(name, NULL);
            }
        }

        /// <summary>
        /// Writes one element whose type attribute holds the value's full type name so
        /// ImportElementWithType can rebuild it; IXmlExport objects write themselves instead and
        /// get no attribute from this method.
        /// </summary>
        public static void ExportElementWithType(XmlWriter writer, string name, object value, XmlExportOptions options)
        {
            IXmlExport value2eximable;
            if ((value2eximable = value as IXmlExport) == null)
            {
                if (value != null)
                {
                    if (value is IIdentifier)
                    {
                        value = new CIdentifier(((IIdentifier)value).GuidId);
                    }
                    string sv = value.ToString();
                    if (!string.IsNullOrEmpty(sv) || options.ExportEmptyTags)
                    {
                        writer.WriteStartElement(name);
                        try
                        {
                            writer.WriteAttributeString("type", value.GetType().FullName);
                            // Array values leave here with only the type attribute written; the
                            // finally block still closes the element, and importing an array type
                            // yields null.
                            if (value.GetType().IsArray)
                                return;
                            writer.WriteValue(sv);
                        }
                        finally
                        {
                            // WriteFullEndElement always emits an explicit end tag, even when no
                            // content was written.
                            writer.WriteFullEndElement();
                        }
                    }
                }
                else if (options.ExportEmptyTags)
                {
                    writer.WriteStartElement(name);
                    try
                    {
                        // Null is recorded in both the attribute and the text, so
                        // ImportElementWithType detects it from the attribute alone.
                        writer.WriteAttributeString("type", NULL);
                        writer.WriteValue(NULL);
                    }
                    finally
                    {
                        writer.WriteFullEndElement();
                    }
                }
            }
            else
            {
                EVRIVIKUtility.Verify(value2eximable.ExportToXml(writer, name, options));
            }
        }

        /// <summary>
        /// Type.GetType is tried first; for a name without assembly qualification it only searches
        /// the calling assembly and the core library, so every assembly loaded in the current
        /// AppDomain is then scanned and the first match wins. Returns null if nothing matches.
        /// </summary>
        private static Type _ResolveType(string targetType)
        {
            Type result = null;
            result = Type.GetType(targetType, false);
            if (result == null)
            {
                foreach(Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    result = a.GetType(targetType, false);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Overload taking a type name: returns null for a null or empty name, returns the text
        /// unchanged for string, throws when the name cannot be resolved, and rejects types outside
        /// the allowed set before converting.
        /// </summary>
        private static object _SpawnFromString(string value, string targetType)
        {
            if (!string.IsNullOrEmpty(targetType))
            {
                Type target = _ResolveType(targetType);
                if (target == typeof(string))
                {
                    return value;
                }
                if (target == null)
                {
                    throw new Exception(string.Format("Nie można odnaleźć typu danych: '{0}'", targetType));
                }
                // Allowed kinds are enums, arrays, Guid, IIdentifier types, and IConvertible types
                // defined in the same assembly as object (e.g. Int32, DateTime, Decimal); any
                // other type is rejected here even if it has a string constructor.
                if (!target.IsEnum && !target.IsArray && target != typeof(Guid) && !typeof(IIdentifier).IsAssignableFrom(target)
                    && !(typeof(IConvertible).IsAssignableFrom(target) && target.Assembly == typeof(object).Assembly))
                {
                    throw new Exception(string.Format("Niedozwolony typ danych: '{0}'", targetType));
                }
                return _SpawnFromString(value, target);
            }
            return null;
        }

        /// <summary>
        /// Checks run in order: enums by name through Enum.Parse, Guid through its string
        /// constructor, DBNull to its singleton, arrays to null, then any constructor taking one
        /// string (public or not), and last Convert.ChangeType, which uses the current culture.
        /// Example: "12" with Int32 has no string constructor and reaches ChangeType, giving 12.
        /// </summary>
        private static object _SpawnFromString(string value, Type targetType)
        {
            if (targetType.IsEnum)
            {
                return Enum.Parse(targetType, value);
            }
            if (targetType == typeof(Guid))
            {
                return new Guid(value);
            }
            if (targetType == typeof(DBNull))
            {
                return DBNull.Value;
            }
            if (targetType.IsArray)
            {
                return null;
            }
            ConstructorInfo ci = targetType.GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, new Type[] { typeof(string) }, null);
            if (ci != null)
            {
                return ci.Invoke(new object[] { value });
            }
            return Convert.ChangeType(value, targetType);
        }

        /// <summary>
        /// Uses the parameterless constructor, public or not, and returns null when there is none
        /// so the caller can raise its own error.
        /// </summary>
        private static object _SpawnFromDefault(Type targetType)
        {
            ConstructorInfo ci = targetType.GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, new Type[] { }, null);
            if (ci != null)
            {
                return ci.Invoke(null);
            }
            return null;
        }

        public static object ImportElementWithType(XmlReader reader, XmlImportOptions options)
        {
            // A reader that has not started is moved to its first node; otherwise it must already
            // be on the typed element.
            if (reader.ReadState == ReadState.Initial) reader.Read();
            string targetType = reader.GetAttribute("type");
            if (targetType.Trim().Equals(NULL))
            {
                reader.ReadString();
                return null;
            }
            Type target = _ResolveType(targetType);

            // The interface is looked up by its full name, so any type implementing IXmlImport
            // takes this path and skips the allowed-type check used for text conversion.
            if (target != null && target.GetInterface(typeof(IXmlImport).FullName) != null)
            {
                var obj2imex = (IXmlImport)null;

                using (XmlReader subreader = reader.ReadSubtree())
                {
                    subreader.Read();

                    bool isnull = false;
                    // The outer XML is captured as a string because it must be parsed twice, once
                    // to test for the NULL marker and once for the import, and ReadOuterXml moves
                    // the subtree reader past the element.
                    string outerXml = subreader.ReadOuterXml();
                    
                        using (TextReader textReader = new StringReader(outerXml))
                        {
                            using (XmlReader myReader = XmlReader.Create(textReader, subreader.Settings))
                            {
                                myReader.Read();
                                // ReadString stops at the first child element, so only an element
                                // whose text is just the marker (after trimming) counts as null;
                                // an element that starts with children gives an empty string.
                                string innerText = myReader.ReadString().Trim();
                                if (innerText.Equals(NULL)) isnull = true;
                            }
                        }

                    if (!isnull)
                    {
                        // A new instance is created for every element, so the imported object
                        // never shares state with earlier imports.
                        obj2imex = (IXmlImport)_SpawnFromDefault(target);
                        if (obj2imex == null)
                        {
                            throw new Exception(string.Format("Typ '{0}' nie posiada domyślnego konstruktora", targetType));
                        }

                        using (TextReader myTextReader = new StringReader(outerXml))
                        {
                            using (XmlReader domParseReader = XmlReader.Create(myTextReader, subreader.Settings))
                            {
                                EVRIVIKUtility.Verify(obj2imex.ImportFromXml(domParseReader, options));
                            }
                        }
                    }
                }
                return obj2imex;
            }
            else
            {
                // Non-IXmlImport types are read as element text and pass through the type-name
                // overload, so its allowed-type rule applies.
                string sv = reader.ReadString();
                return _SpawnFromString(sv, targetType);
            }
        }

        public static T ImportElementSimple<T>(XmlReader reader, XmlImportOptions options)
        {
            if (reader.ReadState == ReadState.Initial) reader.Read();
            string sv = reader.ReadString();
            // The marker gives default(T), e.g. 0 for int and null for reference types; other text
            // goes to the Type overload, which has no allowed-type check.
            if (sv == NULL) return default(T);
            return (T)_SpawnFromString(sv, typeof(T));
        }
        /// <summary>
        /// The first MoveNext runs before any output so an empty sequence writes nothing when
        /// ExportEmptyTags is off and an empty group element when it is on.
        /// </summary>
        public static void ExportElementsSimple(XmlWriter writer, string groupName, string name, System.Collections.IEnumerable elements, XmlExportOptions options)
        {
            System.Collections.IEnumerator en = elements.GetEnumerator();
            bool hasNext = en.MoveNext();
            if (!hasNext && (!options.ExportEmptyTags))
                return;
            writer.WriteStartElement(groupName);
            try
            {
                if (hasNext)
                    do
                    {
                        XmlTransportHelper.ExportElementSimple(writer, name, en.Current, options);
                    }
                    while(en.MoveNext());
            }
            finally
            {
                writer.WriteFullEndElement();
            }
        }

        /// <summary>
        /// Each entry becomes an element named by its key's ToString, with the value written
        /// through ExportElementWithType so it keeps its type.
        /// </summary>
        public static void ExportDictionary(XmlWriter writer, string groupName, System.Collections.IDictionary elements, XmlExportOptions options)
        {
            System.Collections.IDictionaryEnumerator en = elements.GetEnumerator();
            bool hasNext = en.MoveNext();
            if (!hasNext && (!options.ExportEmptyTags))
                return;
            writer.WriteStartElement(groupName);
            try
            {
                if (hasNext && (en.Current != null))
                    do
                    {
                        XmlTransportHelper.ExportElementWithType(writer, en.Entry.Key.ToString(), en.Value, options);
                    }
                    while(en.MoveNext());
            }
            finally
            {
                writer.WriteFullEndElement();
            }
        }

        /// <summary>
        /// Same grouping and empty-sequence rule as ExportElementsSimple, but each item is written
        /// with its type attribute.
        /// </summary>
        public static void ExportElementsWithType(XmlWriter writer, string groupName, string name, System.Collections.IEnumerable elements, XmlExportOptions options)
        {
            System.Collections.IEnumerator en = elements.GetEnumerator();
            bool hasNext = en.MoveNext();
            if (!hasNext && (!options.ExportEmptyTags))
                return;
            writer.WriteStartElement(groupName);
            try
            {
                if (hasNext)
                    do
                    {
                        XmlTransportHelper.ExportElementWithType(writer, name, en.Current, options);
                    }
                    while(en.MoveNext());
            }
            finally
            {
                writer.WriteFullEndElement();
            }
        }

        /// <summary>
        /// Creates a T through its parameterless constructor and fills it from the current element.
        /// </summary>
        public static T ImportElementSubtree<T>(XmlReader reader, XmlImportOptions options)
            where T : IXmlImport, new()
        {
            T id = new T();
            return (T)ImportElementSubtree(reader, id, options);
        }

        /// <summary>
        /// Returns the instance that was passed in after filling it, or null when the element text
        /// is the marker, in which case the instance is left untouched.
        /// </summary>
        public static IXmlImport ImportElementSubtree(XmlReader reader, IXmlImport instanceToImportTo, XmlImportOptions options)
        {
            if (reader.ReadState == ReadState.Initial) reader.Read();

            using (XmlReader subreader = reader.ReadSubtree())
            {
                subreader.Read();

                bool isnull = false;
                string outerXml = subreader.ReadOuterXml();

                using (TextReader textReader = new StringReader(outerXml))
                {
                    using (XmlReader myReader = XmlReader.Create(textReader, subreader.Settings))
                    {
                        myReader.Read();
                        string innerText = myReader.ReadString().Trim();
                        if (innerText.Equals(NULL)) isnull = true;
                    }
                }

                if (!isnull)
                {
                    using (TextReader myTextReader = new StringReader(outerXml))
                    {
                        using (XmlReader domParseReader = XmlReader.Create(myTextReader, subreader.Settings))
                        {
                            // ImportFromXml gets a fresh reader over the copied XML, positioned
                            // before the element, not the caller's reader.
                            EVRIVIKUtility.Verify(instanceToImportTo.ImportFromXml(domParseReader, options));
                            return instanceToImportTo;
                        }
                    }
                }
                else return null;
            }
        }
    }
    public class XmlExportOptions: ICloneable
    {
        /// <summary>
        /// True by default, so nulls and empty values are written unless a caller turns this off.
        /// </summary>
        private bool exportEmptyTags = true;

        public XmlExportOptions() { }

        public bool ExportEmptyTags
        {
            get { return exportEmptyTags; }
            set { exportEmptyTags = value; }
        }

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy; with only a bool field the clone is fully
            // independent.
            return this.MemberwiseClone();
        }
    }

    public class XmlImportOptions: ICloneable
    {
        public XmlImportOptions() { }
        public object Clone()
        {
            // The class has no fields, so the clone carries no state.
            return this.MemberwiseClone();
        }
    }
}
