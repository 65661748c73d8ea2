// Stand-in for ICSharpCode.NRefactory.Editor.IDocument (NRefactory): a text document; replaces the
// library's document contract with its text only.
namespace ICSharpCode.NRefactory.Editor
{
    public interface IDocument
    {
        string Text { get; set; }
    }
}
