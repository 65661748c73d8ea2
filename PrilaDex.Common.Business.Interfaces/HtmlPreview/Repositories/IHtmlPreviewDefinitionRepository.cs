namespace PrilaDex.Common.Business.Interfaces.HtmlPreview.Repositories
{
    /// <summary>
    /// The preview definitions and the files beside them.
    /// </summary>
    public interface IHtmlPreviewDefinitionRepository
    {
        /// <summary>The definition for the data name, null when none applies.</summary>
        HtmlPreviewDefinition GetDefinition(string dataName);

        string GetFilePath(string fileName);

        byte[] GetFile(string fileName);
    }
}
