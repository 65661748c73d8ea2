/*
 * Gives a data's metadata as XML text or an XDocument, found by data name or from a
 * string-returning callback.
 */
using System;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IDataMetadataService
    {
        string GetDataMetadataXml(string dataName);
        XDocument GetDataMetadataXDoc(string dataName);
        XDocument GetDataMetadataXDoc(Func<string> dataMetadataProvider);
    }
}
