/*
 * Describes a class as ComplexDataMetadata XML by reflecting over its public instance properties:
 * simple ones become SimpleDataMetadata entries and complex ones recurse. _typesInProgress holds
 * the types on the current recursion chain, so self-referencing types stop instead of looping. The
 * lock lets only one generation at a time use that set. With flat true, nested types' entries are
 * merged into the parent's InnerElements; otherwise each nested element is kept whole.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server
{
	public class EntityDataMetadataGenerator
	{
        private readonly HashSet<Type> _typesInProgress = new HashSet<Type>();
        public string GetDataMetadataXml(Type type, bool flat = true, string dataName = null, string visibleName = null)
        {
            XDocument xDocument = GetDataMetadataXDocument(type, flat, dataName, visibleName);
            return $"{xDocument.Declaration}{Environment.NewLine}{xDocument.ToString()}";
        }

        public XDocument GetDataMetadataXDocument(Type type, bool flat = true, string dataName = null, string visibleName = null)
        {
            // The set of types in progress belongs to one generation at a time.
            lock (_typesInProgress)
                return new XDocument(new XDeclaration("1.0", "utf-8", "yes"), GetComplexDataMetadataXElement(type, flat, dataName, visibleName));
        }

        protected XElement GetComplexDataMetadataXElement(Type type, bool flat = true, string dataName = null, string visibleName = null)
        {
            // Throws for value types, interfaces and classes in the System namespace, such as
            // string.
            if (!IsComplexType(type))
                throw new ArgumentException("Przekazany typ musi być typem złożonym", nameof(type));

            // Nested calls pass null names, so each nested element is named after its own type,
            // and its visible name falls back to that too.
            if (string.IsNullOrEmpty(dataName))
                dataName = type.Name;

            //Zbiera opisy właściwości
            XElement innerElemets = new XElement("InnerElements");
            _typesInProgress.Add(type);

            foreach (var item in type.GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                // Complex properties recurse, skipping types already being described higher up
                // the current chain.
                if (IsComplexType(item.PropertyType))
                {
                    // Tablice lub kolekcje będą scalane z główną kolekcją opisującą
                    if (!item.PropertyType.IsArray && !item.PropertyType.IsGenericType && !_typesInProgress.Contains(item.PropertyType))
                    {
                        // Arrays and generic collections of complex types are dropped, as is any
                        // type already on the chain; a Node.Parent property of type Node adds
                        // nothing.
                        XElement newElem = GetComplexDataMetadataXElement(item.PropertyType, flat, null, null);
                        if (flat)
                            innerElemets.Add(newElem.Element("InnerElements").Elements());
                        else
                            innerElemets.Add(newElem);
                    }
                }
                else
                {
                    innerElemets.Add(
                        new XElement("SimpleDataMetadata",
                        new XAttribute("DataType", item.PropertyType),
                        new XElement("Name", item.Name))
                        );
                }

            }
            // Removing the type once its properties are done lets a sibling property of the same
            // type be described again.
            _typesInProgress.Remove(type);

            return new XElement("ComplexDataMetadata"
                , new XAttribute("DataType", dataName)
                , new XElement("Name", dataName)
                , new XElement("VisibleName", visibleName ?? dataName)
                , new XElement("Description", "Metadane wygenerowane automatycznie")
                , innerElemets
                );
        }

        public bool IsComplexType(Type type)
        {
            // Only the exact namespace System is excluded. So List<T> (System.Collections.Generic)
            // counts as complex, while int[] (namespace System) counts as simple.
            return !type.IsValueType
               && type.IsClass
               && type.Namespace != "System";
        }
    }
}
