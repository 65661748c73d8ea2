namespace PrilaDex.Common.Platform.Scripting.CodeEditor.Highlighting
{
    /// <summary>
    /// The syntax highlighting of a language in the code editor, by the language's name ("C#", "SQL").
    /// </summary>
    public interface IHighlightingDefinition
    {
        string Name { get; }
    }
}
