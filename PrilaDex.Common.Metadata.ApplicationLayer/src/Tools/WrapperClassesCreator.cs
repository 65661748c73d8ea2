namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using PrilaDex.Common.Metadata.API.DTO;
    using PrilaDex.Common.Metadata.API.Extensions;
    using PrilaDex.Common.Metadata.API.Services;

    /// <summary>
    /// Generates the C# source of the wrapper classes of a data: one class per complex type of its data metadata
    /// (the data itself, its inner and target types), derived from ComplexTypeWrapper (or from the class of its
    /// base type), with a property per field: SimpleTypeWrapper&lt;T&gt; for a simple field, the class of the type
    /// for a complex one, CollectionTypeWrapper for a field that occurs more than once (its XmlArrayItem names
    /// the element and the class of the items). The properties carry the names of their elements
    /// (XmlElement), which DataAndUIMetadataWrapper reads. The class of the data is named after the data
    /// (MainBusinessClassName). The code is C# 5, as the CodeDom compiler takes it; the framework types are
    /// named in full, so the code needs no usings.
    /// </summary>
    public class WrapperClassesCreator : DataMetadataInterpreter<WrapperClassesCreator.WrapperType>
    {
        /// <summary>
        /// The wrapper of one element of the data metadata.
        /// </summary>
        public class WrapperType
        {
            /// <summary>The C# type of the property that wraps the element.</summary>
            public string TypeName { get; set; }

            /// <summary>For a simple element, the C# type of its value.</summary>
            public string ValueTypeName { get; set; }

            public bool IsCollection { get; set; }

            /// <summary>For a collection, the class and the element name of its items.</summary>
            public string ItemTypeName { get; set; }

            public string ItemElementName { get; set; }
        }

        /// <summary>
        /// A class to generate: its name, the class it derives from and its fields (name, wrapper).
        /// </summary>
        protected class WrapperClass
        {
            public string Name { get; set; }

            public string BaseName { get; set; }

            public List<KeyValuePair<string, WrapperType>> Fields { get; } = new List<KeyValuePair<string, WrapperType>>();
        }

        private static readonly string ComplexTypeWrapperName = "global::" + typeof(ComplexTypeWrapper).FullName;
        private static readonly string CollectionTypeWrapperName = "global::" + typeof(CollectionTypeWrapper).FullName;
        private static readonly string SimpleTypeWrapperName = "global::" + typeof(SimpleTypeWrapper<>).Namespace + ".SimpleTypeWrapper";
        private static readonly string MetadataServiceName = "global::" + typeof(IDataAndUIMetadataManipulationService).FullName;
        private static readonly string DTOWrapperName = "global::" + typeof(IMetadataDTOWrapper).FullName;

        /// <summary>
        /// The indentation of the members of a generated class.
        /// </summary>
        protected readonly string codeIndent = "    ";

        /// <summary>
        /// The classes of the last data generated, in the order they were met.
        /// </summary>
        protected readonly List<WrapperClass> classes = new List<WrapperClass>();

        /// <summary>
        /// The classes whose objects are the items of a collection.
        /// </summary>
        protected readonly HashSet<string> collectionItemClasses = new HashSet<string>();

        private readonly Dictionary<string, WrapperClass> classesByName = new Dictionary<string, WrapperClass>();

        public WrapperClassesCreator(IDataMetadataService dataMetadataService) : base(dataMetadataService)
        {
        }

        /// <summary>
        /// The class of the data last generated (the data name without the root of its path).
        /// </summary>
        public string MainBusinessClassName { get; private set; }

        /// <summary>
        /// The source of the wrapper classes of the data (classes only: the caller puts them in its namespace).
        /// </summary>
        public string Generate(string dataXPath)
        {
            Collect(dataXPath);

            var sb = new StringBuilder();
            foreach (var wrapperClass in classes)
            {
                WriteClass(sb, wrapperClass);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads the data metadata of the data (and of the types it names) into the list of classes.
        /// </summary>
        protected void Collect(string dataXPath)
        {
            classes.Clear();
            classesByName.Clear();
            collectionItemClasses.Clear();
            innerTypes.Clear();

            var dataName = dataXPath.Replace(XPathExtensions.Root, "");
            MainBusinessClassName = GetClassName(dataName);

            var root = ReadData(dataMetadataService.GetDataMetadataXDoc(dataName));
            if (root == null)
                throw new ArgumentException($"Nie odnaleziono datametadata o nazwie {dataName}.");

            CreateClass(root, MainBusinessClassName);
        }

        protected override WrapperType CreateComplexElement(XElement root, XElement parent = null)
        {
            var className = CreateClass(root, null);

            if (GetMaxOccurs(parent) > 1)
            {
                collectionItemClasses.Add(className);
                return new WrapperType
                {
                    TypeName = CollectionTypeWrapperName,
                    IsCollection = true,
                    ItemTypeName = className,
                    ItemElementName = root.Element("Name")?.Value ?? className
                };
            }

            return new WrapperType { TypeName = className };
        }

        protected override WrapperType CreateSimpleElement(XElement elem)
        {
            var nullable = false;
            var nullableNode = elem.Element("Nullable")?.Value;
            if (nullableNode != null)
                nullable = XmlConvert.ToBoolean(nullableNode);

            return CreateValueElement(elem, nullable);
        }

        protected override WrapperType CreateEnumElement(XElement elem)
        {
            return CreateValueElement(elem, false);
        }

        private WrapperType CreateValueElement(XElement elem, bool nullable)
        {
            var dataType = elem.Attribute("DataType")?.Value;
            if (dataType == null)
                throw new ArgumentException($"Element typu 'SimpleDataMetadata' musi zawierać atrybut 'DataType'");
            var type = Type.GetType(dataType);
            if (type == null)
                throw new ArgumentException($"Wartość '{dataType}' nie jest prawidłowym typem dla elementu 'SimpleDataMetadata'.");

            var valueTypeName = GetTypeName(type);
            if (nullable && type.IsValueType && Nullable.GetUnderlyingType(type) == null)
                valueTypeName = "global::System.Nullable<" + valueTypeName + ">";

            return new WrapperType
            {
                ValueTypeName = valueTypeName,
                TypeName = SimpleTypeWrapperName + "<" + valueTypeName + ">"
            };
        }

        /// <summary>
        /// Adds the class of a complex type (once: a type met again, or within itself, gives its name) and
        /// returns its name.
        /// </summary>
        private string CreateClass(XElement root, string className)
        {
            className = className ?? GetClassName(root.Attribute("DataType")?.Value ?? root.Element("Name")?.Value);
            if (classesByName.ContainsKey(className))
                return className;

            var wrapperClass = new WrapperClass { Name = className, BaseName = ComplexTypeWrapperName };
            classesByName.Add(className, wrapperClass);
            classes.Add(wrapperClass);

            var baseType = root.Attribute("BaseType")?.Value;
            if (!string.IsNullOrEmpty(baseType))
            {
                wrapperClass.BaseName = GetDataMetadataRec(baseType)?.TypeName ?? ComplexTypeWrapperName;
            }

            var innerElements = root.Element("InnerElements");
            if (innerElements != null)
            {
                foreach (var childElement in innerElements.Elements())
                {
                    var fieldName = childElement.Element("Name")?.Value;
                    if (string.IsNullOrEmpty(fieldName))
                        continue;

                    var dataName = childElement.Element("TargetType")?.Value ?? "";
                    var field = GetDataMetadataRec(dataName, childElement);
                    if (field != null)
                        wrapperClass.Fields.Add(new KeyValuePair<string, WrapperType>(fieldName, field));
                }
            }

            return className;
        }

        /// <summary>
        /// The fields of the class and of the classes it derives from (the base fields first).
        /// </summary>
        protected IEnumerable<KeyValuePair<string, WrapperType>> GetAllFields(WrapperClass wrapperClass)
        {
            var chain = new List<WrapperClass>();
            for (var current = wrapperClass; current != null && !chain.Contains(current);)
            {
                chain.Insert(0, current);
                classesByName.TryGetValue(current.BaseName, out current);
            }

            return chain.SelectMany(c => c.Fields);
        }

        protected IEnumerable<WrapperClass> GetClasses(IEnumerable<string> names)
        {
            return classes.Where(c => names.Contains(c.Name));
        }

        private void WriteClass(StringBuilder sb, WrapperClass wrapperClass)
        {
            sb.AppendLine("/// <summary>" + wrapperClass.Name + " - generated from data metadata</summary>");
            using (new BlockCreator(sb, "public class " + wrapperClass.Name + " : " + wrapperClass.BaseName + Environment.NewLine + "{", "}"))
            {
                sb.AppendLine(codeIndent + "public " + wrapperClass.Name + "()");
                sb.AppendLine(codeIndent + "{");
                sb.AppendLine(codeIndent + "}");
                sb.AppendLine();
                sb.AppendLine(codeIndent + "public " + wrapperClass.Name + "(" + MetadataServiceName + " metadataService, " + DTOWrapperName + " parent, string elementName, int position)");
                sb.AppendLine(codeIndent + "{");
                sb.AppendLine(codeIndent + "    Create(metadataService, parent, elementName, position);");
                sb.AppendLine(codeIndent + "}");

                foreach (var field in wrapperClass.Fields)
                {
                    var name = field.Key;
                    var wrapper = field.Value;
                    sb.AppendLine();
                    if (wrapper.IsCollection)
                    {
                        sb.AppendLine(codeIndent + "[global::System.Xml.Serialization.XmlArrayItem(" + Literal(wrapper.ItemElementName) + ", typeof(" + wrapper.ItemTypeName + "))]");
                        sb.AppendLine(codeIndent + "public " + wrapper.TypeName + " " + name);
                        sb.AppendLine(codeIndent + "{");
                        sb.AppendLine(codeIndent + "    get { return GetProp<" + wrapper.TypeName + ">(" + Literal(name) + ", " + Literal(wrapper.ItemElementName) + ", typeof(" + wrapper.ItemTypeName + "), () => new " + wrapper.TypeName + "()); }");
                        sb.AppendLine(codeIndent + "}");
                    }
                    else
                    {
                        sb.AppendLine(codeIndent + "[global::System.Xml.Serialization.XmlElement(" + Literal(name) + ")]");
                        sb.AppendLine(codeIndent + "public " + wrapper.TypeName + " " + name);
                        sb.AppendLine(codeIndent + "{");
                        sb.AppendLine(codeIndent + "    get { return GetProp<" + wrapper.TypeName + ">(" + Literal(name) + ", () => new " + wrapper.TypeName + "()); }");
                        sb.AppendLine(codeIndent + "}");
                    }
                }
            }
            sb.AppendLine();
        }

        /// <summary>
        /// A C# identifier made of the name: characters that may not stand in one become '_'.
        /// </summary>
        protected static string GetClassName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return "_";

            var result = new string(name.Select(c => char.IsLetterOrDigit(c) || c == '_' ? c : '_').ToArray());
            return char.IsDigit(result[0]) ? "_" + result : result;
        }

        protected static string Literal(string text)
        {
            return "\"" + (text ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// The C# name of a type (generic arguments and nested types included).
        /// </summary>
        protected static string GetTypeName(Type type)
        {
            if (type.IsArray)
                return GetTypeName(type.GetElementType()) + "[" + new string(',', type.GetArrayRank() - 1) + "]";

            if (!type.IsGenericType)
                return "global::" + type.FullName.Replace('+', '.');

            var definition = type.GetGenericTypeDefinition().FullName;
            definition = definition.Substring(0, definition.IndexOf('`')).Replace('+', '.');
            return "global::" + definition + "<" + string.Join(", ", type.GetGenericArguments().Select(GetTypeName)) + ">";
        }
    }
}
