namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools 
{   
    using System;
    using System.Xml.Linq;
    using System.Linq;
    using System.Collections.Generic;   
    using PrilaDex.Common.Metadata.API;
    using PrilaDex.Common.Metadata.API.Services;

    /// <summary>
    /// Class used as based class for metadata interpreters (used for code generation)
    /// </summary>
    /// <typeparam name="T">Element type</typeparam>
    public abstract class DataMetadataInterpreter<T>
    {

        /// <summary>
        /// Data/UI metadata service wrapper 
        /// </summary>
        protected readonly IDataMetadataService dataMetadataService;        
        
        /// <summary>
        /// Set of inner types data metadata for a loaded path (<c>key</c> is the inner type name)
        /// </summary>
        protected Dictionary<string, XElement> innerTypes;

        /// <summary>
        /// DataMetadataInterpreter constructor
        /// </summary>
        /// <param name="dataMetadataService">Data/UI metadata service wrapper</param>
        protected DataMetadataInterpreter(IDataMetadataService dataMetadataService) 
        {            
            // innerTypes accumulates over the interpreter's lifetime, so types read from one
            // document stay available for later lookups.
            innerTypes = new Dictionary<string, XElement>();
            this.dataMetadataService = dataMetadataService;
        }      

        /// <summary>
        /// Creates a complex element
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="root">Data metadata</param>
        /// <returns>Element</returns>
        protected abstract T CreateComplexElement(XElement root, XElement parent = null);

        /// <summary>
        /// Creates a simple element
        /// </summary>
        /// <param name="elem">Element</param>
        /// <returns>Element</returns>
        protected abstract T CreateSimpleElement(XElement elem);

        /// <summary>
        /// Creates an enum element (with possible values)
        /// </summary>
        /// <param name="elem">Element</param>
        /// <returns>Element</returns>
        protected abstract T CreateEnumElement(XElement elem);

        /// <summary>
        /// Retrieves element class fro a dataname path (result is created recursive)
        /// </summary>
        /// <param name="dataName">Data name</param>
        /// <param name="parent">Parent element</param>
        /// <returns>Element</returns>
        protected T GetDataMetadataRec(string dataName, XElement parent = null)
        {
            XElement root = null;
            if (!string.IsNullOrEmpty(dataName))
            {
                // Inner types that were already read take precedence over fetching metadata from
                // the service.
                if (innerTypes.ContainsKey(dataName))
                {
                    root = innerTypes[dataName];
                }
                else
                {
                    root = ReadData(dataMetadataService.GetDataMetadataXDoc(dataName));
                }
            }

            // A null root, meaning an empty name or no document, makes the parent be treated as a
            // simple or enum element, so parent must not be null then.
            return GetDataMetadataRec(root, parent);
        }

        /// <summary>
        /// Retrives element class from data xml element(result is created recursive)
        /// </summary>
        /// <param name="dataMetadata">Data metadata as xml type</param>
        /// <returns>Element</returns>        
        protected T GetDataMetadataRecFromXml(string dataMetadata)
        {
            XElement root = ReadData(XDocument.Parse(dataMetadata));
            return GetDataMetadataRec(root, null);
        }

        /// <summary>
        /// Retrieves element class from data xml element(result is created recursive)
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="root">Data metadata as xml type</param>
        /// <returns>Element</returns>        
        protected T GetDataMetadataRec(XElement root, XElement parent)
        {            
            if (root != null)
            {
                return CreateComplexElement(root, parent);
            }
            else
            {
                // A PossibleValues child marks the element as an enum.
                var enumElem = parent.Element("PossibleValues");
                if (enumElem != null)
                {
                    return CreateEnumElement(parent);
                } 
                
                return CreateSimpleElement(parent);
            }
        }

        /// <summary>
        /// Reads data metadata xml element
        /// </summary>
        /// <param name="xDoc">Data metadata as xml type</param>
        /// <returns>Element</returns>
        protected XElement ReadData(XDocument xDoc)
        {
            if (xDoc == null) 
            {
                return null;
            }

            var root = xDoc.Root;

            var innerTypesNode = root?.Element("InnerTypes");
            if (innerTypesNode != null)
            {
                foreach (XElement innerTypeNode in innerTypesNode.Elements())
                {
                    var dtypeAttr = innerTypeNode.Attribute("DataType")?.Value;
                    // The first inner type with a given name wins and later duplicates are
                    // ignored. A missing DataType attribute gives a null key, which makes the
                    // dictionary throw.
                    if (!innerTypes.ContainsKey(dtypeAttr))
                    {
                        innerTypes.Add(dtypeAttr, innerTypeNode);
                    }
                }
            }

            return root;
        }

        /// <summary>
        /// Retrieves element's attribute for a given name
        /// </summary>
        /// <param name="elem">Element</param>
        /// <param name="name">Attribute name</param>
        /// <returns>Attribute value (empty string if can't be found)</returns>
        protected string GetAttribute(XElement elem, string name)
        {
            return elem?.Attribute(name)?.Value ?? "";
        }

        /// <summary>
        /// Gets element's MinOccurs (default value is 1, otherwise strict defined at element)
        /// </summary>
        /// <param name="elem">Element</param>
        /// <returns>MinOccurs value</returns>
        protected int GetMinOccurs(XElement elem)
        {
            var minOccurs = 1;
            var minOccursStr = GetAttribute(elem, "MinOccurs");
            if (!string.IsNullOrWhiteSpace(minOccursStr))
            {
                // A value that does not parse leaves minOccurs at 0, because TryParse writes 0 on
                // failure.
                int.TryParse(minOccursStr, out minOccurs);
            }
            return minOccurs;
        }

        /// <summary>
        /// Gets element's MaxOccurs (default value is 1, otherwise strict defined at element)
        /// </summary>
        /// <param name="elem">Element</param>
        /// <returns>MaxOccurs value</returns>
        protected int GetMaxOccurs(XElement elem)
        {
            var maxOccurs = 1;
            var maxOccursStr = GetAttribute(elem, "MaxOccurs");
            if (!string.IsNullOrWhiteSpace(maxOccursStr))
            {
                // Any value that does not parse, such as "unbounded", is taken as int.MaxValue.
                if (!int.TryParse(maxOccursStr, out maxOccurs))
                {
                    maxOccurs = int.MaxValue;//unbounded - is nok and in this case we define int.MaxValue
                }
            }
            return maxOccurs;
        }
    }
}
