using System;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.Metadata;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IXmlCreationService
    {
        XDocument GetInitialData(DataMetadata dataMetadata);
        XDocument GetInitialData(string dataName);
        XDocument GetInitialDataFromXml(string dataMetadataXml);
        /// <summary>
        /// Unlike the other methods, this also takes the data itself, passed as an untyped object.
        /// </summary>
        XDocument GetCacheInitialData(string dataName, Object data);
    }
}
