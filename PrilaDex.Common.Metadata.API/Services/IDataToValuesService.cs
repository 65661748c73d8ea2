using System;
using PrilaDex.Common.Metadata.API.Events;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Reads and writes values of data XML by XPath.
    /// </summary>
    public interface IDataToValuesService
    {
        int GetNumberOfChildren(object data, string xPath);
        bool HasValueByXPath(object data, string xPath);
        object GetValueByXPath(object data, string xPath, Type type = null);
        bool SetValueByXPath(object data, string xPath, object value);
        event EventHandler<ValueModifiedEventArgs> ValueModified;
    }
}
