using System.Collections.Generic;

namespace PrilaDex.Common.Business.Interfaces.HtmlPreview.Repositories
{
    /// <summary>
    /// The preview data (XML text) of one record by a preview definition.
    /// </summary>
    public interface IHtmlPreviewDataRepository
    {
        string GetData(HtmlPreviewDefinition htmlPreviewDefinition, int id, Dictionary<string, object> additionalParameters);
    }
}
