using System.Collections.Generic;

namespace PrilaDex.Common.Business.Interfaces.HtmlPreview.Repositories
{
    /// <summary>
    /// An application's own source of preview data, registered under the data name (or preview type) it serves; gives the
    /// data as an XDocument or XML text, or null.
    /// </summary>
    public interface IHtmlApplicationDataRepository
    {
        object GetData(string dataName, int id, Dictionary<string, object> additionalParameters);
    }
}
