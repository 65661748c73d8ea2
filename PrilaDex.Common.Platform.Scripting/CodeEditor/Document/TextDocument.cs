using ICSharpCode.NRefactory.Editor;

namespace PrilaDex.Common.Platform.Scripting.CodeEditor.Document
{
    /// <summary>
    /// The text a code editor shows and edits.
    /// </summary>
    public class TextDocument : IDocument
    {
        public TextDocument(string text)
        {
            Text = text ?? string.Empty;
        }

        public string Text { get; set; }
    }
}
