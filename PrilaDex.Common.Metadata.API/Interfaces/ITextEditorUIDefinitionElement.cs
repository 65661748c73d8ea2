namespace PrilaDex.Common.Metadata.API.Interfaces
{
    /// <summary>
    /// The UI metadata of a text editor item: the data it edits.
    /// </summary>
    public interface ITextEditorUIDefinitionElement
    {
        string DataXPath { get; set; }
    }
}
